namespace Brirerix.modules.modificator.mainMod
{
    /// <summary>
    /// Loading indicator keyed by string; tasks are added and removed by their own key.
    /// </summary>
    public interface IMainModMng
    {
        void showLoading(string key, bool useCursor);

        void showLoading(string key);

        void hideLoading(string key);

        /// <summary>
        /// useCursor says whether the task shows the cursor.
        /// </summary>
        void addTask(bool useCursor, string taskKey);

        bool ContainsTask(string taskKey);

        void removeTask(string taskKey);
    }
}
