/*
 * Four log severities, declared in order from TRACE up to ERROR.
 */
using System.Windows;

namespace Cyrerio.Application
{
    public enum LogLevel
    {
        TRACE, DEBUG, WARNING, ERROR
    }
}
