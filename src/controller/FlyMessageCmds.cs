/*
 * Shows a floating message for a target. Each overload turns its target into a position: a world
 * UI point, a RectTransform, an object model, or none. It then passes the text and speed to a
 * CmdFlyMessage taken from the injector and executes it. The RectTransform and model overloads
 * fall back to the position-free overload when their target is null. The model overload converts
 * through UIUtils.BrirerixObjectToWorldUI and then reaches the Vector3 overload.
 * FlyMessageObjectNotAvailable and FlyConditions first pick the text from conditions and then use
 * the same overloads.
 */
using Glib;
using Brirerix.conditions;
using Brirerix.conditions.utils;
using Brirerix.gui.core;
using Mivotix.Di;
using Brirerix.model.proxy.localizeText;
using Brirerix.objects;
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.controller
{
    public class FlyMessageCmds
    {
        [Inject] public IInjector Injector;
        [Inject] public UIUtils UIUtils;

        /// <summary>
        /// Shared text for a skip-failure message that callers can pass into any FlyMessage
        /// overload.
        /// </summary>
        public readonly TextData
            SkipFail = new TextData() {TextLink = "FlyMessage.SkipFail"};

        public void FlyMessage(TextData text, Vector3 worldUIPosition, float speed = 1f)
        {
            // Init returns the command, so execute is chained onto the configured instance.
            Injector.GetInstance<CmdFlyMessage>().Init(text, worldUIPosition, speed).execute();
        }

        public void FlyMessage(TextData text, RectTransform position, float speed = 1f)
        {
            if (position == null)
            {
                FlyMessage(text, speed);
                return;
            }

            // The centre of the bounds that UIUtils computes for the transform is used as the
            // world UI point.
            Injector.GetInstance<CmdFlyMessage>().Init(text, UIUtils.GetTransformBounds(position).center, speed)
                .execute();
        }

        public void FlyMessage(TextData text, float speed = 1f)
        {
            Injector.GetInstance<CmdFlyMessage>().Init(text, speed).execute();
        }

        public void FlyMessage(TextData text, BrirerixObjectModel model, float speed = 1f)
        {
            if (model == null)
            {
                FlyMessage(text, speed);
                return;
            }

            FlyMessage(text, UIUtils.BrirerixObjectToWorldUI(model), speed);
        }

        /// <summary>
        /// The text is picked in this order: an explicit message, then viewConditions, then the
        /// model's main condition if it is not yet true, else the main module's condition. The
        /// default view replaces a null result only when no message was given. model is
        /// dereferenced only when message and viewConditions are both null, so it must be non-null
        /// in that case. Otherwise it goes to the model overload, which accepts null.
        /// </summary>
        public void FlyMessageObjectNotAvailable(BrirerixObjectModel model, TextData message = null,
            ConditionsGroup viewConditions = null)
        {
            TextData text = null;
            if (message != null)
            {
                text = message;
            }
            else
            {
                if (viewConditions != null)
                {
                    text = ConditionsUtils.GetConditionsTextView(viewConditions);
                }
                else
                    text = !model.Info.MainConditionIsTrue
                        ? ConditionsUtils.GetConditionsTextView(model.Info.MainCondition)
                        : ConditionsUtils.GetConditionsTextView(model.Info.MainModuleInfo.MainCondition);

                if (text == null) text = ConditionsUtils.GetDefaultView();
            }

            FlyMessage(text, model);
        }

        /// <summary>
        /// Falls back to the default view when the conditions produce no text, then uses
        /// worldPosition directly as the message position.
        /// </summary>
        public void FlyConditions(ConditionsGroup conditions, Vector3 worldPosition)
        {
            TextData text = ConditionsUtils.GetConditionsTextView(conditions);
            if (text == null) text = ConditionsUtils.GetDefaultView();
            FlyMessage(text, worldPosition);
        }
    }
}
