/*
 * Flag values in which 7 sets bits 1, 2 and 4, and 6 sets bits 2 and 4.
 */
using System;

namespace Spine {
	[Flags]
	public enum TransformMode {
		Normal = 0,
		OnlyTranslation = 7,
		NoRotationOrReflection = 1,
		NoScale = 2,
		NoScaleOrReflection = 6
	}
}
