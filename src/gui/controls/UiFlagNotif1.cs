/*
 * Flag notification mediator. It writes the data into the count text and shows the image only
 * while that text is empty. The image starts hidden until data arrives.
 */
using Brirerix.gui.comp;
using UnityEngine;

namespace Brirerix.gui.controls
{
    public class UiFlagNotif1 : UiMediator<string, CompFlagNotif1>
    {
        public UiFlagNotif1()
        {
        }

        protected override void init()
        {
            base.init();
            View.Image.gameObject.SetActive(false);
        }

        public override void dataChanged()
        {
            base.dataChanged();

            if(View.TxtCount != null)
            {
                View.TxtCount.text = Data;
            }

            // Data must not be null here, or Length throws.
            bool active = Data.Length == 0;
            // SetActive is called only when the state actually changes.
            if(active != View.Image.gameObject.activeInHierarchy)
            {
                View.Image.gameObject.SetActive(active);
            }

        }
    }
}
