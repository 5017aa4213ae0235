/*
 * Entry points for tutorial commands. RunTutorials starts the tutorial service only when
 * Settings.TutorialsIsOn is set. Activate and RemoveTutorial resolve their command from the
 * injector on each call and execute it.
 */
namespace Brirerix.script {
    using UnityEngine;
    using Mivotix.Di;
    using Brirerix.analytics;
	using Brirerix.script.v2;

	public class ScriptCmds {
        [Inject]
        public IInjector Injector;

        private TutorialService _tutorialService;

        public ScriptCmds() {
        }

        public void RunTutorials() {
            if (Settings.TutorialsIsOn) {
                // The service is resolved once and cached, so later calls restart the same
                // instance instead of creating a new one.
                if (_tutorialService == null) {
                    _tutorialService = Injector.GetInstance<TutorialService>();
                }
                _tutorialService.Start();
            }
        }

        public void Activate() {
            Injector.GetInstance<CmdTutorialActivate>().Execute();
        }

        public void RemoveTutorial(string key) {
            Injector.GetInstance<CmdTutorialRemove>()
                .Init(key)
                .Execute();
        }
    }
}
