namespace PlanForm {
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.Security.Principal;

    enum LogMode { Message = 1, LogEntry, Both, Exit}
    public enum CopyResult { None, Error };
    /// <summary>
    /// ComparisonError equals DoNotMatch (both 3), so comparisons cannot tell them apart.
    /// </summary>
    public enum ComparisonResult { None, Match, Similar, DoNotMatch, ComparisonError = 3 };
}
