/*
 * Audio categories: music, sound and UI sound.
 */
namespace Brirerix.sound {
	public enum AudioTypes {
		Music,
		Sound,
		UiSound
	}
}
