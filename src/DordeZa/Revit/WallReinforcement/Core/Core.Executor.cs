using DordeZa.Revit.ReinforcementTools.Services;

namespace DordeZa.Revit.WallReinforcement.Core
{
    internal partial class Core
    {
        /// <summary>
        /// Makes sure the rebar watcher runs from the first command on, so that every wall change
        /// after it is there for the partial update.
        /// </summary>
        private void SetExecutor()
        {
            RebarWatcherUpdater.RegisterUpdater(UiApp.ActiveAddInId);
        }
    }
}
