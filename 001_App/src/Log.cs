using System;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TextResources;
namespace App
{
    /// <summary>
    /// Static front end over a set of loggers keyed by the provider's name. While useDefault holds,
    /// every call goes to the Pixels logger.
    /// </summary>
    public class Log
    {
        private static ListDictionary loggers;

        private static bool useDefault = true;
        private static Logger currentLogger;
        private static SizeUnit currentProvider;
        public static void Write(string text, Alignment level)
        {
            bool flag = useDefault;
            if (flag)
            {
                LogTo(SizeUnit.Pixels, text, level);
            }
            else
            {
                currentLogger.Log(text, level);
            }
        }

        public static void InitializeAtInfoLevel()
        {
            InitializeWithLevel(Alignment.Middle);
        }

        public static void InitializeWithLevel(Alignment level)
        {
            string[] array = GetExecutablePathParts();
            Initialize(array[1], array[0], level);
        }

        /// <summary>
        /// Sets up the default logger. The level passed in applies only when the current level
        /// converts to 1 or more; otherwise Left is used. Empty path or file name parts fall back
        /// to those of the executable.
        /// </summary>
        public static void Initialize(string fileName, string directory, Alignment level)
        {
            // An instance is needed only to call InitializeDefault, which registers the Pixels
            // logger; every setter below depends on that entry.
            Log log = new Log();
            log.InitializeDefault();
            SetCurrentProvider(SizeUnit.Pixels);
            SetMode(Visibility.Shown);
            bool flag = System.Convert.ToInt32(GetLevel()) < 1;
            if (flag)
            {
                SetLevel(Alignment.Left);
            }
            else
            {
                SetLevel(level);
            }
            string[] array = GetExecutablePathParts();
            bool flag2 = fileName == string.Empty;
            if (flag2)
            {
                // Index 1 of the split path is the bare file name and index 0 is the directory.
                // They go to SetLabel and SetDirectory respectively, as in InitializeWithLevel.
                SetLabel(array[1]);
            }
            else
            {
                SetLabel(fileName);
            }
            bool flag3 = directory == string.Empty;
            if (flag3)
            {
                SetDirectory(array[0]);
            }
            else
            {
                SetDirectory(directory);
            }
            SetRotation(Direction.Backward);
            SetThreshold(1000);
            SetDatePattern(Status.Pending);
            SetStampPlacement(Theme.Default);
            // Start must come last, because the logger builds its file path from the properties
            // set above.
            Start();
        }

        private static string[] GetExecutablePathParts()
        {
            return SplitAssemblyPath(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Splits a path into [directory without trailing separator, name without extension,
        /// extension]; BuildFilePath puts the separator back. For example, "C:\\a\\app.exe" gives
        /// ["C:\\a", "app", "exe"].
        /// </summary>
        public static string[] SplitAssemblyPath(string location)
        {
            string[] array = location.Split(new char[]
            {
                '\\', Path.DirectorySeparatorChar
            });
            string[] array2 = new string[3];
            array2[1] = array[array.Length - 1];
            array = array2[1].Split(new char[]
            {
                '.'
            });
            bool flag = array.Length > 1;
            if (flag)
            {
                try
                {
                    array2[2] = array[array.Length - 1];
                    // Strips ".ext" from the name: "app.exe" has length 7, minus 3 minus 1 gives
                    // index 3, and 4 characters are removed, leaving "app".
                    array2[1] = array2[1].Remove(array2[1].Length - array2[2].Length - 1, array2[2].Length + 1);
                }
                catch (Exception)
                {
                }
            }
            int num = 0;
            // Without an extension, array2[2] is null and reading its Length throws here, so the
            // path must contain a dot in its last segment.
            while (num < location.Length - (array2[1].Length + (array2[2].Length + 1)) - 1)
            {
                array2[0] += location[num];
                num++;
            }
            return array2;
        }

        /// <summary>
        /// Throws if the provider has no registered logger, because the lookup returns null.
        /// </summary>
        public static void LogTo(SizeUnit provider, string text, Alignment level)
        {
            ((Logger)loggers[Convert.ToString(provider)]).Log(text, level);
        }

        public static void LogFormattedTo(SizeUnit provider, string text, Alignment level,Priority format)
        {
            ((Logger)loggers[Convert.ToString(provider)]).LogFormatted(text, level, format);
        }

        public static void LogFormatted(string text, Alignment level, Priority format)
        {
            bool flag = useDefault;
            if (flag)
            {
                LogFormattedTo(SizeUnit.Pixels, text, level, format);
            }
            else
            {
                currentLogger.LogFormatted(text, level, format);
            }
        }

        public static SizeUnit GetCurrentProvider()
        {
            return currentProvider;
        }

        /// <summary>
        /// Switching to an unregistered provider leaves currentLogger null.
        /// </summary>
        public static void SetCurrentProvider(SizeUnit value)
        {
            currentProvider = value;
            currentLogger = (Logger)loggers[Convert.ToString(currentProvider)];
        }

        public static bool IsDefaultLogger()
        {
            return useDefault;
        }

        public static Alignment GetLevel()
        {
            bool flag = useDefault;
            Alignment result;
            if (flag)
            {
                result = ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).Level;
            }
            else
            {
                result = currentLogger.Level;
            }
            return result;
        }

        public static void SetLevel(Alignment value)
        {
            bool flag = useDefault;
            if (flag)
            {
                ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).Level = value;
            }
            else
            {
                currentLogger.Level = value;
            }
        }

        public static Visibility GetMode()
        {
            bool flag = useDefault;
            Visibility result;
            if (flag)
            {
                result = ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).Mode;
            }
            else
            {
                result = currentLogger.Mode;
            }
            return result;
        }

        public static void SetMode(Visibility value)
        {
            bool flag = useDefault;
            if (flag)
            {
                ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).Mode = value;
            }
            else
            {
                currentLogger.Mode = value;
            }
        }

        public static string GetLabel()
        {
            bool flag = useDefault;
            string result;
            if (flag)
            {
                result = ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).Label;
            }
            else
            {
                result = currentLogger.Label;
            }
            return result;
        }

        public static void SetLabel(string value)
        {
            bool flag = useDefault;
            if (flag)
            {
                ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).Label = value;
            }
            else
            {
                currentLogger.Label = value;
            }
        }

        public static string GetDirectory()
        {
            bool flag = useDefault;
            string result;
            if (flag)
            {
                result = ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).Directory;
            }
            else
            {
                result = currentLogger.Directory;
            }
            return result;
        }

        public static void SetDirectory(string value)
        {
            bool flag = useDefault;
            if (flag)
            {
                ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).Directory = value;
            }
            else
            {
                currentLogger.Directory = value;
            }
        }

        public static string GetFilePath()
        {
            bool flag = useDefault;
            string result;
            if (flag)
            {
                result = ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).FilePath;
            }
            else
            {
                result = currentLogger.FilePath;
            }
            return result;
        }

        public static void SetFilePath(string value)
        {
            bool flag = useDefault;
            if (flag)
            {
                ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).FilePath = value;
            }
            else
            {
                currentLogger.FilePath = value;
            }
        }

        public static string GetSourceName()
        {
            bool flag = useDefault;
            string result;
            if (flag)
            {
                result = ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).SourceName;
            }
            else
            {
                result = currentLogger.SourceName;
            }
            return result;
        }

        public static void SetSourceName(string value)
        {
            bool flag = useDefault;
            if (flag)
            {
                ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).SourceName = value;
            }
            else
            {
                currentLogger.SourceName = value;
            }
        }

        public static Status GetDatePattern()
        {
            bool flag = useDefault;
            Status result;
            if (flag)
            {
                result = ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).DatePattern;
            }
            else
            {
                result = currentLogger.DatePattern;
            }
            return result;
        }

        public static void SetDatePattern(Status value)
        {
            bool flag = useDefault;
            if (flag)
            {
                ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).DatePattern = value;
            }
            else
            {
                currentLogger.DatePattern = value;
            }
        }

        public static Theme GetStampPlacement()
        {
            bool flag = useDefault;
            Theme result;
            if (flag)
            {
                result = ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).StampPlacement;
            }
            else
            {
                result = currentLogger.StampPlacement;
            }
            return result;
        }

        public static void SetStampPlacement(Theme value)
        {
            bool flag = useDefault;
            if (flag)
            {
                ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).StampPlacement = value;
            }
            else
            {
                currentLogger.StampPlacement = value;
            }
        }

        public static Direction GetRotation()
        {
            bool flag = useDefault;
            Direction result;
            if (flag)
            {
                result = ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).Rotation;
            }
            else
            {
                result = currentLogger.Rotation;
            }
            return result;
        }

        public static void SetRotation(Direction value)
        {
            bool flag = useDefault;
            if (flag)
            {
                ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).Rotation = value;
            }
            else
            {
                currentLogger.Rotation = value;
            }
        }

        public static Priority GetStampFormat()
        {
            bool flag = useDefault;
            Priority result;
            if (flag)
            {
                result = ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).StampFormat;
            }
            else
            {
                result = currentLogger.StampFormat;
            }
            return result;
        }

        public static void SetStampFormat(Priority value)
        {
            bool flag = useDefault;
            if (flag)
            {
                ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).StampFormat = value;
            }
            else
            {
                currentLogger.StampFormat = value;
            }
        }

        public static int GetThreshold()
        {
            bool flag = useDefault;
            int result;
            if (flag)
            {
                result = ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).Threshold;
            }
            else
            {
                result = currentLogger.Threshold;
            }
            return result;
        }

        public static void SetThreshold(int value)
        {
            bool flag = useDefault;
            if (flag)
            {
                ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).Threshold = value;
            }
            else
            {
                currentLogger.Threshold = value;
            }
        }

        public static void Start()
        {
            bool flag = useDefault;
            if (flag)
            {
                StartLogger(SizeUnit.Pixels);
            }
            else
            {
                currentLogger.BuildFilePath();
            }
        }

        public static void StartLogger(SizeUnit provider)
        {
            ((Logger)loggers[Convert.ToString(provider)]).BuildFilePath();
        }

        public static void Stop()
        {
            bool flag = useDefault;
            if (flag)
            {
                StopLogger(SizeUnit.Pixels);
            }
            else
            {
                currentLogger.DeleteFile();
            }
        }

        public static void StopLogger(SizeUnit provider)
        {
            ((Logger)loggers[Convert.ToString(provider)]).DeleteFile();
        }

        public static void LogWithKind(string text, Polarity kind)
        {
            bool flag = useDefault;
            if (flag)
            {
                LogWithKindTo(SizeUnit.Pixels, text, kind);
            }
            else
            {
                LogWithKindTo(currentProvider, text, kind);
            }
        }

        /// <summary>
        /// Builds the line from string-table fragments chosen by polarity. An unlisted polarity
        /// logs an empty string.
        /// </summary>
        public static void LogWithKindTo(SizeUnit provider, string text, Polarity kind)
        {
            string line = "";
            DateTime now = DateTime.Now;
            switch (kind)
            {
                case Polarity.Negative:
                    line = StringTable.Text35() + AppDomain.CurrentDomain.FriendlyName + StringTable.Text36() + text + StringTable.Text37() + now.ToString(StringTable.Text38()) + StringTable.Text39() + now.ToString(StringTable.Text40());
                    break;
                case Polarity.Neutral:
                    line = StringTable.Text41() + text + StringTable.Text42() + now.ToString(StringTable.Text40());
                    break;
                case Polarity.Positive:
                    line = StringTable.Text43() + text + StringTable.Text44() + now.ToString(StringTable.Text40());
                    break;
            }

            LogFormattedTo(provider, line, Alignment.Middle, Priority.Low);
        }

        public static Logger GetLogger(SizeUnit provider)
        {
            return (Logger)loggers[Convert.ToString(provider)];
        }

        public void InitializeDefault()
        {
            this.InitializeLogger(SizeUnit.Pixels);
        }

        /// <summary>
        /// Registers a logger for each provider only once. Any logger beyond the first, or any
        /// non-Pixels provider, switches the front end away from the default logger for good.
        /// </summary>
        public void InitializeLogger(SizeUnit provider)
        {
            bool flag = loggers == null;
            if (flag)
            {
                loggers = new ListDictionary();
            }
            bool flag2 = loggers.Contains(Convert.ToString(provider));
            if (!flag2)
            {
                currentLogger = new Logger();
                loggers.Add(Convert.ToString(provider), currentLogger);
                SetCurrentProvider(provider);
                bool flag3 = loggers.Count > 1 | provider != SizeUnit.Pixels;
                if (flag3)
                {
                    useDefault = false;
                }
            }
        }
    }
}
