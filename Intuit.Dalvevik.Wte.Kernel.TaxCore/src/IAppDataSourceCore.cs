/*
 * Declares the application-side data queries: two getters that return collections of state-table
 * and non-final-form items, and three parameterless getters that return strings. The attributes
 * only silence code-analysis rules, so callers see plain methods rather than properties.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Intuit.Dalvevik.Wte.Kernel.TaxCore
{
    public interface IAppDataSourceCore
    {
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        ICollection<StateTableItem>  GetStateList();

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        ICollection<NonFinalFormItem> GetNonFinalForms();

        /// <summary>
        /// Returns a string rather than a bool, so callers must interpret the text themselves.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string")]
        string AuditDefenseHasPaid();

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string")]
        string UpgradeOneOption();

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string")]
        string ApplicationName();
    }
}
