/*
 * Routes log calls from the rest of the program to Logger objects held in a static table keyed by
 * the name of a SizeUnit value. While only the Pixels logger exists, the class is in default mode
 * and calls target that entry. Once a second logger or a non-Pixels one is registered, calls go to
 * currentLogger, which SetCurrentProvider chooses. Initialize registers the default logger,
 * applies its settings through the static setters and then calls Start. Calls that index the table
 * fail until a logger has been registered. SplitAssemblyPath supplies the directory and file name
 * taken from the executing assembly's path.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TextResources;
namespace App
{
    public class Log
    {
        /// <summary>
        /// Created lazily by InitializeLogger and null until then. Keys are enum names from
        /// Convert.ToString, for example "Pixels", and never the numeric value.
        /// </summary>
        private static ListDictionary loggers;

        /// <summary>
        /// Starts true and is only ever cleared, in InitializeLogger; nothing here sets it back.
        /// </summary>
        private static bool useDefault = true;
        /// <summary>
        /// Set by SetCurrentProvider. It becomes null if that provider has no entry, since the
        /// ListDictionary indexer returns null for a missing key.
        /// </summary>
        private static Logger currentLogger;
        private static SizeUnit currentProvider;
        /// <summary>
        /// In default mode this writes to the Pixels entry; otherwise it writes to currentLogger,
        /// which is null if SetCurrentProvider named an unregistered provider.
        /// </summary>
        public static void Write(string text, Alignment level)
        {
            if (useDefault)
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

        /// <summary>
        /// Uses the executing assembly's own directory (index 0) and name without extension (index
        /// 1) as the log location.
        /// </summary>
        public static void InitializeWithLevel(Alignment level)
        {
            string[] parts = GetExecutablePathParts();
            Initialize(parts[1], parts[0], level);
        }

        /// <summary>
        /// The order matters: the logger must be registered before any setter, because each setter
        /// indexes the table, and SetCurrentProvider(Pixels) points currentLogger at that same
        /// entry.
        /// </summary>
        public static void Initialize(string fileName, string directory, Alignment level)
        {
            Log log = new Log();
            log.InitializeDefault();
            SetCurrentProvider(SizeUnit.Pixels);
            SetMode(Visibility.Shown);
            // The level argument is applied only when the logger's current level already has a
            // numeric value of 1 or more; otherwise the level becomes Alignment.Left and the
            // argument is ignored.
            if (System.Convert.ToInt32(GetLevel()) < 1)
            {
                SetLevel(Alignment.Left);
            }
            else
            {
                SetLevel(level);
            }
            string[] parts = GetExecutablePathParts();
            // Only string.Empty selects the default; a null fileName or directory is passed
            // through unchanged.
            if (fileName == string.Empty)
            {
                // Index 1 of the split path is the bare file name and index 0 is the directory.
                // They go to SetLabel and SetDirectory respectively, as in InitializeWithLevel.
                SetLabel(parts[1]);
            }
            else
            {
                SetLabel(fileName);
            }
            if (directory == string.Empty)
            {
                SetDirectory(parts[0]);
            }
            else
            {
                SetDirectory(directory);
            }
            // Start runs last, so BuildFilePath is called after the label, directory and other
            // settings are in place.
            SetRotation(Direction.Backward);
            SetThreshold(1000);
            SetDatePattern(Status.Pending);
            SetStampPlacement(Theme.Default);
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
            // Either a backslash or the platform separator ends a segment; the last segment is the
            // file name with its extension.
            string[] pieces = location.Split(new char[]
            {
                '\\', Path.DirectorySeparatorChar
            });
            string[] parts = new string[3];
            parts[1] = pieces[pieces.Length - 1];
            pieces = parts[1].Split(new char[]
            {
                '.'
            });
            // Only the text after the last dot is taken as the extension, so "my.app.exe" gives
            // name "my.app" and extension "exe": Remove(10 - 3 - 1, 4) cuts ".exe".
            if (pieces.Length > 1)
            {
                try
                {
                    parts[2] = pieces[pieces.Length - 1];
                    parts[1] = parts[1].Remove(parts[1].Length - parts[2].Length - 1, parts[2].Length + 1);
                }
                catch (Exception)
                {
                }
            }
            // The directory is copied character by character up to the separator before the file
            // name. For "C:\\a\\app.exe" the bound is 12 - (3 + 4) - 1 = 4, which copies "C:\\a".
            // For a bare "app.exe" the bound is -1, so parts[0] stays null.
            int index = 0;
            // Without an extension, parts[2] is null and reading its Length throws here, so the
            // path must contain a dot in its last segment.
            while (index < location.Length - (parts[1].Length + (parts[2].Length + 1)) - 1)
            {
                parts[0] += location[index];
                index++;
            }
            return parts;
        }

        /// <summary>
        /// Looks the provider up directly and bypasses default-mode routing. An unregistered
        /// provider yields null, and the call throws NullReferenceException.
        /// </summary>
        public static void LogTo(SizeUnit provider, string text, Alignment level)
        {
            ((Logger)loggers[Convert.ToString(provider)]).Log(text, level);
        }

        public static void LogFormattedTo(SizeUnit provider, string text, Alignment level,Priority format)
        {
            ((Logger)loggers[Convert.ToString(provider)]).LogFormatted(text, level, format);
        }

        /// <summary>
        /// Routed the same way as Write: the Pixels entry in default mode, currentLogger otherwise.
        /// </summary>
        public static void LogFormatted(string text, Alignment level, Priority format)
        {
            if (useDefault)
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
        /// Keeps the enum value and the resolved Logger in step; both are read by the non-default
        /// paths.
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

        /// <summary>
        /// Every getter and setter from here through SetThreshold follows one rule: in default mode
        /// it reads or writes the Pixels entry, otherwise currentLogger.
        /// </summary>
        public static Alignment GetLevel()
        {
            if (useDefault)
            {
                return ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).Level;
            }
            else
            {
                return currentLogger.Level;
            }
        }

        public static void SetLevel(Alignment value)
        {
            if (useDefault)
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
            if (useDefault)
            {
                return ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).Mode;
            }
            else
            {
                return currentLogger.Mode;
            }
        }

        public static void SetMode(Visibility value)
        {
            if (useDefault)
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
            if (useDefault)
            {
                return ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).Label;
            }
            else
            {
                return currentLogger.Label;
            }
        }

        public static void SetLabel(string value)
        {
            if (useDefault)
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
            if (useDefault)
            {
                return ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).Directory;
            }
            else
            {
                return currentLogger.Directory;
            }
        }

        public static void SetDirectory(string value)
        {
            if (useDefault)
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
            if (useDefault)
            {
                return ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).FilePath;
            }
            else
            {
                return currentLogger.FilePath;
            }
        }

        public static void SetFilePath(string value)
        {
            if (useDefault)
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
            if (useDefault)
            {
                return ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).SourceName;
            }
            else
            {
                return currentLogger.SourceName;
            }
        }

        public static void SetSourceName(string value)
        {
            if (useDefault)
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
            if (useDefault)
            {
                return ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).DatePattern;
            }
            else
            {
                return currentLogger.DatePattern;
            }
        }

        public static void SetDatePattern(Status value)
        {
            if (useDefault)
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
            if (useDefault)
            {
                return ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).StampPlacement;
            }
            else
            {
                return currentLogger.StampPlacement;
            }
        }

        public static void SetStampPlacement(Theme value)
        {
            if (useDefault)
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
            if (useDefault)
            {
                return ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).Rotation;
            }
            else
            {
                return currentLogger.Rotation;
            }
        }

        public static void SetRotation(Direction value)
        {
            if (useDefault)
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
            if (useDefault)
            {
                return ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).StampFormat;
            }
            else
            {
                return currentLogger.StampFormat;
            }
        }

        public static void SetStampFormat(Priority value)
        {
            if (useDefault)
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
            if (useDefault)
            {
                return ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).Threshold;
            }
            else
            {
                return currentLogger.Threshold;
            }
        }

        public static void SetThreshold(int value)
        {
            if (useDefault)
            {
                ((Logger)loggers[Convert.ToString(SizeUnit.Pixels)]).Threshold = value;
            }
            else
            {
                currentLogger.Threshold = value;
            }
        }

        /// <summary>
        /// In default mode this starts the Pixels entry by key; otherwise it starts currentLogger.
        /// Both end in that logger's BuildFilePath.
        /// </summary>
        public static void Start()
        {
            if (useDefault)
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

        /// <summary>
        /// Mirrors Start: the chosen logger's DeleteFile is called.
        /// </summary>
        public static void Stop()
        {
            if (useDefault)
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

        /// <summary>
        /// Unlike Write, the non-default path resolves the logger again from currentProvider
        /// instead of using the cached currentLogger.
        /// </summary>
        public static void LogWithKind(string text, Polarity kind)
        {
            if (useDefault)
            {
                LogWithKindTo(SizeUnit.Pixels, text, kind);
            }
            else
            {
                LogWithKindTo(currentProvider, text, kind);
            }
        }

        /// <summary>
        /// Builds one line from StringTable fragments, the message and the current time, then logs
        /// it at Alignment.Middle with Priority.Low. Only the Negative case adds the AppDomain's
        /// friendly name and a second time format. A kind outside the three cases leaves the line
        /// empty, and the empty line is still logged.
        /// </summary>
        public static void LogWithKindTo(SizeUnit provider, string text, Polarity kind)
        {
            string line = "";
            // The clock is read once, so both time parts of the Negative line come from the same
            // instant.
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
        /// Registers a new Logger for provider and makes it current. Because the table and flags
        /// are static, every Log instance shares them.
        /// </summary>
        public void InitializeLogger(SizeUnit provider)
        {
            if (loggers == null)
            {
                loggers = new ListDictionary();
            }
            // A provider that is already registered is left alone: no new Logger is made, and
            // currentLogger and the mode stay as they were.
            if (!loggers.Contains(Convert.ToString(provider)))
            {
                currentLogger = new Logger();
                loggers.Add(Convert.ToString(provider), currentLogger);
                SetCurrentProvider(provider);
                // The non-short-circuit OR checks both conditions. A second logger of any kind, or
                // a first logger that is not Pixels, switches off default mode for good.
                if (loggers.Count > 1 | provider != SizeUnit.Pixels)
                {
                    useDefault = false;
                }
            }
        }
    }
}
