// Stand-in for the phone, its Xamarin platform and its screen: it does the platform's part of
// Forms.Init, runs the app's queued work on its own loop, answers alerts, prints opened URIs, shows
// the top page as text with its elements numbered, and takes taps, typing and Wi-Fi scans.
using System.Collections.Concurrent;
using System.Reflection;
using System.Text;
using NavigationMasterDetail;
using Plugin.WifiInfo;
using Plugin.WifiInfo.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

public class Phone : SynchronizationContext, IPlatformServices, ISystemResourcesProvider
{
    readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
    readonly StringBuilder output = new StringBuilder();
    readonly List<object> elements = new List<object>();
    int running;

    public App App { get; }

    public Phone()
    {
        SetSynchronizationContext(this);
        Device.PlatformServices = this;
        DependencyService.RegisterSingleton<ISystemResourcesProvider>(this);
        MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) =>
        {
            output.AppendLine($"ALERT {alert.Title}: {alert.Message}");
            // Every alert is accepted at once and printed, whereas a real device shows a dialog
            // and waits for the user's choice.
            alert.SetResult(true);
        });
        App = new App();
        App.MainPage.IsPlatformEnabled = true;
        App.SendStart();
    }

    // Runs one command ("N", "N text" or "wifi BSSID LEVEL ..."), waits for its handlers to finish
    // and returns what the phone printed, ending with the screen.
    public string Do(string command)
    {
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (words.Length > 0 && words[0] == "wifi")
                CrossWifiInfo.Current.Report(Enumerable.Range(0, words.Length / 2)
                    .Select(i => new ScanResult { Bssid = words[2 * i + 1], Level = int.Parse(words[2 * i + 2]) }).ToArray());
            else if (words.Length > 1)
                ((Entry)elements[int.Parse(words[0]) - 1]).Text = command.Substring(command.IndexOf(words[1]));
            else if (words.Length > 0)
                Tap(elements[int.Parse(words[0]) - 1]);
            while (running > 0 || queue.Count > 0)
                queue.Take()();
        }
        catch (Exception e)
        {
            output.AppendLine("ERROR " + e.Message);
        }
        Show();
        var text = output.ToString();
        output.Clear();
        return text;
    }

    static void Tap(object element)
    {
        switch (element)
        {
            case Button button: button.SendClicked(); break;
            case (TapGestureRecognizer tap, View view): tap.SendTapped(view); break;
            case (ListView list, int row): list.NotifyRowTapped(row, null); break;
            case (TabbedPage tabs, Page page): tabs.CurrentPage = page; break;
        }
    }

    void Show()
    {
        elements.Clear();
        Page page = App.MainPage.Navigation.ModalStack.LastOrDefault() ?? App.MainPage;
        while (true)
        {
            page.IsPlatformEnabled = true;
            if (page is NavigationPage navigation)
                page = navigation.CurrentPage;
            else if (page is TabbedPage tabs)
            {
                foreach (var tab in tabs.Children)
                    Add((tabs, tab), "tab " + tab.Title + (tab == tabs.CurrentPage ? " (current)" : ""));
                page = tabs.CurrentPage;
            }
            else break;
        }
        output.AppendLine($"== {page.GetType().Name}: {page.Title}");
        Walk(page);
    }

    void Walk(Element element)
    {
        switch (element)
        {
            case Entry entry: Add(entry, $"entry {entry.Placeholder}: {entry.Text}"); break;
            case Button button: Add(button, "button " + button.Text); break;
            case ListView list:
                for (int i = 0; i < list.TemplatedItems.Count; i++)
                    Add((list, i), "row " + ((TextCell)list.TemplatedItems[i]).Text);
                return;
            case View view:
                foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>())
                    Add((tap, view), "image");
                break;
        }
        foreach (var child in ((IElementController)element).LogicalChildren)
            Walk(child);
    }

    void Add(object element, string text)
    {
        elements.Add(element);
        output.AppendLine($"[{elements.Count}] {text}");
    }

    public override void Post(SendOrPostCallback callback, object state) => queue.Add(() => callback(state));
    public override void OperationStarted() => Interlocked.Increment(ref running);
    public override void OperationCompleted() { Interlocked.Decrement(ref running); queue.Add(() => { }); }

    public void BeginInvokeOnMainThread(Action action) => queue.Add(action);
    /// <summary>
    /// Prints the URI instead of handing it to the device to open.
    /// </summary>
    public void OpenUriAction(Uri uri) => output.AppendLine("OPEN " + uri);
    public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
    public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    public bool IsInvokeRequired => false;
    public string RuntimePlatform => "Phone";
    public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;
    public Ticker CreateTicker() => throw new NotSupportedException();
    public string GetHash(string input) => throw new NotSupportedException();
    public string GetMD5Hash(string input) => throw new NotSupportedException();
    public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => throw new NotSupportedException();
    public Color GetNamedColor(string name) => throw new NotSupportedException();
    public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
    public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
    public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
    public void QuitApplication() => throw new NotSupportedException();
    public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
}
