/*
 * Static holders for the running application objects. They are assigned outside this code and read
 * by scene components such as App.Awake.
 */
namespace Brirerix.app {
    using Brirerix.app.core;

    public static class AppData {
        public static IInnerApplication Application {
            get; 
            set;
        }

        public static IApplication App {
            get;
            set;
        }
    }
}
