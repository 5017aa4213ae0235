/*
 * Groups the signals for animal events: six carry an AnimalObjectModel, two of those with a
 * FarmObjectModel first, and the two buy signals carry no data. The fields are readonly, so
 * listeners attach to shared instances that are never replaced.
 */
using Brirerix.model.proxy.farms;
using org.osflash.signals;

namespace Brirerix.objects
{
    public class AnimalSignals
    {
        public readonly Signal<AnimalObjectModel> OnAnimalFeed = new Signal<AnimalObjectModel>();
        public readonly Signal<AnimalObjectModel> OnStateChanged = new Signal<AnimalObjectModel>();
        public readonly Signal<FarmObjectModel, AnimalObjectModel> OnAnimalAdded = new Signal<FarmObjectModel, AnimalObjectModel>();
        public readonly Signal<FarmObjectModel, AnimalObjectModel> OnAnimalViewAdded = new Signal<FarmObjectModel, AnimalObjectModel>();
        public readonly Signal<AnimalObjectModel> OnSkiped = new Signal<AnimalObjectModel>();
        public readonly Signal<AnimalObjectModel> OnHarvest = new Signal<AnimalObjectModel>();
        public readonly Signal OnStartBuy = new Signal();
        public readonly Signal OnCancelBuy = new Signal();
    }
}
