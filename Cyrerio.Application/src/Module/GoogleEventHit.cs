/*
 * Holds one analytics hit's fields: category, action and label are fixed at construction, while
 * the value, exception text and fatal flag are set afterwards.
 */
namespace Cyrerio.Application.Module
{
    /// <summary>
    /// One analytics hit: an event, or an exception when Exception is set.
    /// </summary>
    public class GoogleEventHit
    {
        /// <summary>
        /// Leaves Label null for hits that have none.
        /// </summary>
        public GoogleEventHit(GoogleEventCategory category, string action) : this(category, action, null)
        {
        }

        public GoogleEventHit(GoogleEventCategory category, string action, string label)
        {
            // Stores the enum member's name, not its number.
            Category = category.ToString();
            Action = action;
            Label = label;
        }

        public string Category { get; }
        public string Action { get; }
        public string Label { get; }
        public int? Value { get; set; }
        public string Exception { get; set; }
        public bool IsFatal { get; set; }
    }
}
