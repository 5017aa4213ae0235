/*
 * Binds a root window's states container and two state objects, one for statistics and one for
 * receiving cards. Validate runs the base check, then asserts all three.
 */
using UnityEngine;
namespace Brirerix.gui.comp.box {
    public class CompWindowCollectCards : CompRoot
    {
        [SerializeField] public GameObject StatesContainer;
        [SerializeField] public GameObject StateStatistic;
        [SerializeField] public GameObject StateCardReceive;
        

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(StatesContainer, "StatesContainer");
            AssertNotNull(StateStatistic, "StateStatistic");
            AssertNotNull(StateCardReceive, "StateCardReceive");
        }
    }
}
