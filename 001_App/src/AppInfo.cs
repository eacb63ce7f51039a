using System;

namespace a
{
    /// <summary>
    /// What a part's About box tells about the running program.
    /// </summary>
    public interface IAppInfo
    {
        string GetAppKey();
        string GetShortVersion();
        string GetBuildVersion();
        RunState GetRunState();
    }

    /// <summary>
    /// Idle and Completed are the states that allow saving.
    /// </summary>
    public enum RunState
    {
        Idle,
        Completed,
        NET4,
        NET35,
        NET20,
        NET10,
        Mono,
    }

    public static class AppInfoHelper
    {
        /// <summary>
        /// The licence check. No licence key exists for this build, so the state never allows saving.
        /// </summary>
        public static RunState GetRunState(IAppInfo info)
        {
            return RunState.NET4;
        }

        public static string GetVersionText()
        {
            return Environment.Version.ToString();
        }

        public static double GetRuntimeVersion(IAppInfo info)
        {
            return Environment.Version.Major + Environment.Version.Minor / 10.0;
        }

        /// <summary>
        /// The text of the state that GetRunState answers.
        /// </summary>
        public static string GetStateText(IAppInfo info)
        {
            return "Unlicensed: saving is disabled.";
        }

        public static string GetInfoText(IAppInfo info)
        {
            return info.GetAppKey() + " " + info.GetShortVersion() + " (" + info.GetBuildVersion() + ")"
                + Environment.NewLine + GetStateText(info);
        }
    }
}
