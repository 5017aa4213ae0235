/*
 * Keeps the uids of this farm's animals that are in PROCESS in a set fed by animal state signals,
 * and replays the animation only when that set changes. An empty set means static.
 */
using System.Collections.Generic;
using Brirerix.model.proxy.farms;
using Brirerix.ov;
using Mivotix.Di;

namespace Brirerix.objects.brirerixObject.view
{
	/// <summary>
	/// A farm: animated while any of its animals is processing its feed, static otherwise.
	/// </summary>
	public class FarmMediator : BrirerixObjectMediator
	{
		[Inject] public AnimalSignals AnimalSignals;

		private readonly HashSet<int> _workingAnimals = new HashSet<int>();

		protected override void InitComplete()
		{
			AnimalSignals.OnStateChanged.add(onAnimalStateChanged);
		}

		public override void Destroy()
		{
			AnimalSignals.OnStateChanged.remove(onAnimalStateChanged);
			base.Destroy();
		}

		private void onAnimalStateChanged(AnimalObjectModel animal)
		{
			var farm = ObjectModel as FarmObjectModel;
			if (IsDestroyed || farm == null || !farm.AnimalUids.Contains(animal.Uid)) return;
			// Add and Remove return true only when membership changes. A second PROCESS signal for
			// an animal already in the set returns false, so nothing replays; a destroyed animal
			// is taken out.
			bool changed = animal.AnimalState == AnimalState.PROCESS && !animal.IsDestroyed
				? _workingAnimals.Add(animal.Uid)
				: _workingAnimals.Remove(animal.Uid);
			if (changed) UpdateAnimState();
		}

		protected override void UpdateAnimState()
		{
			PlayAnimation(_workingAnimals.Count > 0 ? ObjectAnimationNames.Anim : ObjectAnimationNames.Static);
		}
	}
}
