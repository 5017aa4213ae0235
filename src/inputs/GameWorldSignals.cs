/*
 * Holds the signals that game-world input code shares. GameWorldInteractive dispatches
 * GameWorldPositionChange and GameWorldZoomChange, and InputModeState dispatches
 * MoveWorldWithTouch just before a drag moves the world.
 */
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using org.osflash.signals;

namespace Brirerix.inputs
{
    public class GameWorldSignals
    {
        public readonly Signal<BrirerixObjectMediator> OnStageTouch = new Signal<BrirerixObjectMediator>();

        public readonly Signal GameWorldPositionChange = new Signal();
        public readonly Signal MoveWorldWithTouch = new Signal();
        public readonly Signal GameWorldZoomChange = new Signal();
        public readonly Signal StartStageDrag = new Signal();
        public readonly Signal<BrirerixObjectModel, bool> OnObjectFocusComplete = new Signal<BrirerixObjectModel, bool>();
    }
}
