/*
 * While running, forwards each accepted posting string from the posting module as event data, and
 * unsubscribes on stop.
 */
using Brirerix.modules.posting;

namespace Brirerix.modules.socialEvent.behaviors
{
  public class B_SocialEvent_Posting : B_SocialEvent
  {
    [Mivotix.Di.Inject]
    public PostingModuleModel posting;

    protected override void _start()
    {
      base._start();
      posting.POSTING_ACCEPTED.add(onPostingHandled);
    }

    protected override void _stop()
    {
      posting.POSTING_ACCEPTED.remove(onPostingHandled);
      base._stop();
    }

    private void onPostingHandled(string str)
    {
      _event(str);
    }
  }
}
