// Stand-in for the Wi-Fi plugin (no such package is served). The phone stand-in reports each scan
// through Report, which keeps the strongest result as BestSignal and raises SignalStrengthChanged.
using System;
using System.Linq;
using Plugin.WifiInfo.Abstractions;

namespace Plugin.WifiInfo.Abstractions
{
    public class ScanResult
    {
        public string Bssid { get; set; }
        public int Level { get; set; }
    }

    public interface IWifiInfo
    {
        event EventHandler SignalStrengthChanged;
        ScanResult BestSignal { get; }
        void Report(ScanResult[] scan);
    }
}

namespace Plugin.WifiInfo
{
    public static class CrossWifiInfo
    {
        public static IWifiInfo Current { get; } = new WifiInfo();
    }

    class WifiInfo : IWifiInfo
    {
        public event EventHandler SignalStrengthChanged;
        public ScanResult BestSignal { get; private set; }

        public void Report(ScanResult[] scan)
        {
            BestSignal = scan.OrderByDescending(s => s.Level).FirstOrDefault();
            SignalStrengthChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
