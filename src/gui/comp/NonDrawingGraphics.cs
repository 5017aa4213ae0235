/*
 * A Graphic that draws nothing: dirty marks are ignored and the mesh is emptied, so it keeps
 * Graphic behaviour without rendering.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.gui.comp
{
    [DisallowMultipleComponent]
    public class NonDrawingGraphics : Graphic
    {
        public override void SetMaterialDirty() { return; }
        public override void SetVerticesDirty() { return; }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }
    }
}
