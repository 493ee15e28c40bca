/*
 * Declares three enumeration types; LogMode is internal by default, while CopyResult and
 * ComparisonResult are public.
 */
namespace PlanForm {
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.Security.Principal;

    /// <summary>
    /// Numbering starts at 1, so Message=1, LogEntry=2, Both=3 and Exit=4, leaving 0 unnamed.
    /// </summary>
    enum LogMode { Message = 1, LogEntry, Both, Exit}
    public enum CopyResult { None, Error };
    public enum ComparisonResult { None, Match, Similar, DoNotMatch, ComparisonError };
}
