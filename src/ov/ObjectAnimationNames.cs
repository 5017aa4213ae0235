/*
 * Collects the string names of animation states used by object views, grouped by kind of object:
 * animals, gnomes, generic focus states, plant and tree growth stages, builders, boxes and
 * parallel crafting. Several groups reuse the same text, so different constants can name one state
 * string.
 */
namespace Brirerix.ov
{
	/// <summary>
	/// All members are const, so their values are copied into each caller at compile time; changing
	/// a value means rebuilding the code that uses it.
	/// </summary>
	public class ObjectAnimationNames
	{
		public const string AnimOut				= "anim_out";
		
		/// <summary>
		/// Animal names are capitalized except AnimalPanic, which is lower case; each value must be
		/// kept exactly as written.
		/// </summary>
		public const string AnimalIdle			= "Idle";
		public const string AnimalWork			= "Busy";
		public const string AnimalWalk			= "Walk";
		public const string AnimalHarvest		= "Harvest";
		public const string AnimalReady			= "Ready";
		public const string AnimalPanic			= "panic";
		public const string AnimalBuy			= "Buy";
		
		/// <summary>
		/// GnomComplete, GnomBusy and GnomDeath hold the same strings as BuilderReady, Anim and
		/// AnimOut, so these gnome states share those names.
		/// </summary>
		public const string GnomComplete		= "ready";
		public const string GnomBusy			= "anim";
		public const string GnomDeath			= "anim_out";
		
		public const string Static				= "static";
		public const string FocusOn				= "focus_on";
		public const string FocusOut			= "focus_out";
		public const string Focus				= "focus";
		public const string Anim				= "anim";
		public const string FocusOnAnim			= "focus_on_anim";
		public const string FocusOutAnim		= "focus_out_anim";
		public const string FocusAnim			= "focus_anim";
		
		public const string PlantStage0			= "Stage0";
		public const string PlantStage1			= "Stage1";
		public const string PlantStage2			= "Stage2";
		public const string PlantStage3			= "Stage3";
		public const string PlantStageHarvest	= "StageHarvest";
		
		/// <summary>
		/// Tree stages carry the same values as the plant stages, and StageHarvest equals
		/// PlantStageHarvest.
		/// </summary>
		public const string TreeStage0			= "Stage0";
		public const string TreeStage1			= "Stage1";
		public const string TreeStage2			= "Stage2";
		public const string TreeStage3			= "Stage3";
		public const string StageHarvest		= "StageHarvest";
		
		public const string Destroy				= "destroy";
		
		public const string BuilderBuild		= "build";
		public const string BuilderReady		= "ready";
		public const string BuilderStatic		= "static";
		public const string BuilderOpen			= "open";
		public const string BuilderBuildStatic	= "build_static";
		
		public const string AcademyBoxAnimIn	= "anim_in";
		public const string AcademyBoxStatic	= "static";
		public const string AcademyBoxAnimOut	= "anim_out";
		
		public const string BoxStatic			= "static";
		public const string BoxProcess			= "process";
		public const string BoxReady			= "ready";
		public const string BoxAnimIn			= "anim_in";
		
		public const string ParalCraftEmpty		= "empty";
		public const string ParalCraftProcess	= "process";
		public const string ParalCraftReady		= "ready";
	}
}
