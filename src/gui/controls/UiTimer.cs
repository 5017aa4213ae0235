/*
 * Countdown display. Data is the time left at the moment it was set, and dataChanged stores the
 * server time of that moment. update subtracts the time elapsed since then, clamps the result at
 * zero, formats it with View.format and writes the text either directly or into the text's time
 * parameter. It runs on enable and on every timer tick while enabled.
 */
using Brirerix.gui.comp;
using Brirerix.model.provider;
using Brirerix.net;
using Brirerix.utils;
using Assets.Brirerix.Glib.glib.src.utils;
using Mivotix.Di;

namespace Brirerix.gui.controls
{
    public class UiTimer : UiMediatorComposite<int, CompTimer>
    {
        [Inject] public IGlobalTimer timer;
        [Inject] public IServerTime serverTime;
        [Inject] public LocalizeTextProvider LocalizeTextProvider;
        private int _startTimestamp = 0;

        protected override void enable()
        {
            base.enable();
            this.update();
            timer.onTick.add(this.update);
        }

        protected override void disable()
        {
            timer.onTick.remove(this.update);
            base.disable();
        }

        public override void dataChanged()
        {
            base.dataChanged();
            _startTimestamp = serverTime.CurrentTime;
            update();
        }

        private void update()
        {
            // Example: Data 300 is stored at server time 1000. At 1045 this gives 45 and timeLeft
            // 255, and from 1300 on the result stays 0.
            int time = serverTime.CurrentTime - _startTimestamp;
            int timeLeft = Data - time;
            if (timeLeft < 0)
                timeLeft = 0;
            string s = TimeFormat.getTimeString(timeLeft, View.format, LocalizeTextProvider);

            var textData = this.View.GetText.Data;
            // Without a localization link the string is shown as is; otherwise it fills the time
            // parameter of the linked text.
            if (textData == null || textData.TextLink == null)
            {
                this.View.GetText.text = s;
            }
            else
            {
                textData.SetInParam("time", s);
                this.View.GetText.Data = textData;
            }
        }

        public void SetEndTimestamp(int endTimestamp)
        {
            SetTimeRemain(endTimestamp - serverTime.CurrentTime);
        }

        public void SetTimeRemain(int timeRemain)
        {
            Data = timeRemain;
        }

        public void SetLifetime(int startTimestamp, int lifetime)
        {
            // Example: start 900, lifetime 600 and a current time of 1000 leave 500.
            SetTimeRemain((startTimestamp + lifetime) - serverTime.CurrentTime);
        }
    }
}
