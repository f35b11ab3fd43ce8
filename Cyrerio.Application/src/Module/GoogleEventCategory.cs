/*
 * Fixed set of event categories, from memo management to exceptions.
 */
namespace Cyrerio.Application.Module
{
    public enum GoogleEventCategory
    {
        MemoManagement, PrinterUsage, MemoEdit, AppUsability, FWUsability, FontEdit, TestCategory, Exception
    }
}
