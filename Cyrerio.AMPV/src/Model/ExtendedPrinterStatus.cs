/*
 * Names the numeric printer status codes read from WMI; AmpvPrinterManager casts the raw
 * PrinterStatus number to this enum and treats only Idle (3) as ready.
 */
namespace Cyrerio.AMPV.Model
{
    public enum ExtendedPrinterStatus
    {
        Other = 1,
        Unknown = 2,
        Idle = 3,
        Printing = 4,
        WarmingUp = 5,
        StoppedPrinting = 6,
        Offline = 7,
        Paused = 8,
        Error = 9,
        Busy = 10,
        NotAvailable = 11,
        Waiting = 12,
        Processing = 13,
        Initialization = 14,
        PowerSave = 15,
        PendingDeletion = 16,
        IO_Active = 17,
        ManualFeed = 18,
    }
}
