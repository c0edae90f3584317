using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinGanttView
{
    #region TaskFieldInfo Class

    /// <summary>
    /// Class containing information about the tasks mapped to <see cref="UltraGanttView"/>.
    /// </summary>
    public class TaskFieldInfo
    {
        #region Class Member Variables

        private Task task;
        private TaskField? taskField;
        private string taskFieldKey;

        #endregion // Class Member Variables

        #region Constructor

        /// <summary>
        /// When a field is given, the key defaults to the enum member name; when it is null, the
        /// key is null too.
        /// </summary>
        internal TaskFieldInfo(Task task, TaskField? taskField)
            : this(task, taskField, taskField.HasValue ? taskField.Value.ToString() : null)
        {
        }

        /// <summary>
        /// The key can be supplied separately so it may name something that is not a TaskField
        /// member; taskField may then be null.
        /// </summary>
        internal TaskFieldInfo(Task task, TaskField? taskField, string taskFieldKey)
        {
            this.task = task;
            this.taskField = taskField;
            this.taskFieldKey = taskFieldKey;
        }

        #endregion // Constructor

        #region Public Properties

        #region Task

        /// <summary>
        /// Indicates the <see cref="Task"/> for which the field in question is being resolved.
        /// </summary>
        public Task Task
        {
            get { return this.task; }
        }

        #endregion // Task

        #region TaskField

        /// <summary>
        /// Property representing the task field whose value is being resolved. 
        /// </summary>
        public TaskField? TaskField
        {
            get { return this.taskField; }
        } 

        #endregion // TaskField

        #region TaskFieldKey

        /// <summary>
        /// Property representing the task field key whose value is being resolved. This could be null and 
        /// not tied to any of the <see cref="TaskField"/> members. The <see cref="UltraGanttView"/> control 
        /// only resolves values for <see cref="TaskField"/>s however applications might map <see cref="UltraGanttView"/>'s 
        /// <see cref="TaskUIElement"/> and its' sub-element's (i.e., <see cref="TaskElement"/>) <see cref="TextAppearance.MappingTag"/> 
        /// to a task field. In such cases this property will return that <see cref="TaskUIElement"/> or 
        /// <see cref="TaskElement"/>'s <see cref="TextAppearance.MappingTag"/>. 
        /// </summary>
        public string TaskFieldKey
        {
            get { return this.taskFieldKey; }
        } 

        #endregion // TaskFieldKey

        #endregion // Public Properties

        #region Base Class Overrides

        #region ToString

        /// <summary>
        /// Override of ToString() method that provides a string representation of the current object instance.
        /// </summary>
        public override string ToString()
        {
            // Uses the key rather than the enum, so a custom key shows here and a null key formats
            // as an empty string.
            return string.Format( "Task '{0}': TaskField = '{1}'", this.Task, this.TaskFieldKey );
        } 

        #endregion // ToString

        #endregion // Base Class Overrides
    }

    #endregion // TaskFieldInfo Class

}
