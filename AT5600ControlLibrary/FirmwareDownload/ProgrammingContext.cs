/*
 * Tracks firmware download progress at three nested levels (section, subsection, subsection line),
 * which the download code sets through the internal Update methods. Each update raises
 * OnProgressChanged so an observer can read the counters and the percentages derived from them. It
 * also holds the connection used for programming and the names of completed sections, which
 * OTPSection checks so that a rerun skips work already done. Errors and completion are raised on a
 * thread-pool thread.
 */
using AT5600ControlLibrary.Communications;

namespace AT5600ControlLibrary.FirmwareDownload;

// This class gets updated by the firmware downloading process.
// It allows the calling class to observe the progress, including:
// 1. General programming state
// 2. The file section being processed
// 3. Subsection progress of file section
// 4. The progress of the subsection, e.g. the action being done by current subsection
// 5. Any errors that occur within, meant to go with a heartbeat failed or timeout
public class ProgrammingContext
{
    public string SectionName { get; private set; } = "Initializing";
    public int SectionCount { get; private set; } = 1; //dummy value so progress works right away

    public int SubsectionCount { get; private set; } = 1; //dummy value so progress works right away

    public int SubsectionLineCount { get; private set; } = 1;

    public string ActionDescription { get; private set; } = "Initializing";

    private IATConnection? _connection = null;
    public event EventHandler? OnProgressChanged;
    public event EventHandler<Exception>? OnError;
    public event EventHandler? OnCompleted;
    /// <summary>
    /// Keys are section names; values are only ever set to true.
    /// </summary>
    private readonly Dictionary<string, bool> _completedSections = new();

    public ProgrammingContext()
    {
        _connection = null;
    }

    public ProgrammingContext(IATConnection connection)
    {
        _connection = connection;
    }

    /// <summary>
    /// A two-argument call binds to this overload rather than the one below, because C# prefers the
    /// candidate that needs no default arguments; it moves the current line and keeps
    /// SubsectionLineCount.
    /// </summary>
    internal void UpdateSubsectionLine(string actionDescription, int currentSubsectionLine)
    {
        CurrentSubsectionLine = currentSubsectionLine;
        ActionDescription = actionDescription;
        OnProgressChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// With the defaults the line level becomes count 1, current 0, so SubsectionPercentage reads
    /// 0.
    /// </summary>
    internal void UpdateSubsectionLine(string actionDescription, int subsectionLineCount = 1,
        int currentSubsectionLine = 0)
    {
        SubsectionLineCount = subsectionLineCount;
        CurrentSubsectionLine = currentSubsectionLine;
        ActionDescription = actionDescription;
        OnProgressChanged?.Invoke(this, EventArgs.Empty);
    }
    /// <summary>
    /// Resets the line level along with the subsection. OTPSection's final call (2, 2, 1, 1) makes
    /// CurrentSubsection equal SubsectionCount with SubsectionPercentage 1, so SectionPercentage
    /// becomes 1.
    /// </summary>
    internal void UpdateSubsection(string actionDescription, int subsectionCount, int currentSubsection,
        int subsectionLineCount = 1, int currentSubsectionLine = 0)
    {
        CurrentSubsectionLine = currentSubsectionLine;
        SubsectionLineCount = subsectionLineCount;
        SubsectionCount = subsectionCount;
        CurrentSubsection = currentSubsection;
        ActionDescription = actionDescription;
        OnProgressChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Starting a section resets the subsection and line levels to the given values or their
    /// defaults.
    /// </summary>
    internal void UpdateSection(string actionDescription, string sectionName, int currentSection,
        int subsectionCount = 1, int currentSubssection = 0, int subsectionLineCount = 1, int currentSubsectionLine = 0)
    {
        CurrentSubsectionLine = currentSubsectionLine;
        SubsectionLineCount = subsectionLineCount;
        CurrentSubsection = currentSubssection;
        SubsectionCount = subsectionCount;
        CurrentSection = currentSection;
        SectionName = sectionName;
        ActionDescription = actionDescription;
        OnProgressChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Returns every counter and text to the initial state and sets the section total.
    /// </summary>
    internal void SetSectionCount(int sectionCount)
    {
        SectionCount = sectionCount;
        CurrentSubsectionLine = 0;
        SubsectionLineCount = 1;
        CurrentSubsection = 0;
        SubsectionCount = 1;
        CurrentSection = 0;
        ActionDescription = "Initializing";
        SectionName = "Initializing";
        OnProgressChanged?.Invoke(this, EventArgs.Empty);
    }

    public IATConnection? Connection
    {
        get => _connection;
        set
        {
            // A null or closed connection can be replaced; only an open one blocks the change.
            if (_connection?.IsOpen ?? false)
                throw new InvalidOperationException("The connection cannot be changed while it is in use.");

            _connection = value;
        }
    }

    public int CurrentSection { get; private set; } = 0;

    public int CurrentSubsection { get; private set; } = 0;

    public int CurrentSubsectionLine { get; private set; } = 0;

    public double SubsectionPercentage {
        get
        {
            if (CurrentSubsectionLine >= SubsectionLineCount)
                return 1;

            if (CurrentSubsectionLine < 0)
                return 0;

            return (double)CurrentSubsectionLine / (double)SubsectionLineCount;
        }
    }

    public double SectionPercentage
    {
        get
        {
            if (CurrentSubsection > SubsectionCount)
                return 1;

            if (CurrentSubsection == SubsectionCount && SubsectionPercentage >= 1)
                return 1;

            if (CurrentSubsection < 0)
                return 0;
            // Dividing by SubsectionCount + 1 allows CurrentSubsection to run from 0 to
            // SubsectionCount. With count 2, subsection 1 and line progress 0.5 this gives 1.5 / 3
            // = 0.5.
            return (CurrentSubsection + SubsectionPercentage) / (SubsectionCount + 1);
        }
    }

    public double OverallPercentage
    {
        get
        {
            if (CurrentSection > SectionCount)
                return 1;

            if (CurrentSection == SectionCount && SectionPercentage >= 1)
                return 1;

            if (CurrentSection < 0)
                return 0;
            // Same scheme one level up: SectionCount 4, section 2 and SectionPercentage 0.5 give
            // 2.5 / 5 = 0.5.
            return (CurrentSection + SectionPercentage) / (SectionCount + 1);
        }
    }

    /// <summary>
    /// The outer check avoids starting a task when nobody subscribes; the caller resumes only after
    /// all handlers return, and a handler's exception surfaces through this await.
    /// </summary>
    internal async Task RaiseOnError(Exception error)
    {
        if (OnError != null)
            await Task.Run(() =>
            {
                OnError?.Invoke(this, error);
            });
    }

    internal async Task RaiseOnCompleted()
    {
        if (OnCompleted != null)
            await Task.Run(() =>
            {
                OnCompleted?.Invoke(this, EventArgs.Empty);
            });
    }

    public bool IsSectionCompleted(string section)
    {
        // Unknown section names count as not completed.
        if (_completedSections.TryGetValue(section, out bool completed))
        {
            return completed;
        }
        return false;
    }

    public void SetSectionCompleted(string section)
    {
        // Marking the same name again leaves it true; nothing resets a section.
        if (_completedSections.ContainsKey(section))
            _completedSections[section] = true;
        else _completedSections.Add(section, true);
    }
}
