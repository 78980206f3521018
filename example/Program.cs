// The start: does the platform host's part and no more. It sets up the headless platform, creates the
// app, starts it and prints what the shown page holds.
using System;
using System.Linq;
using ArtGalleryCRM.Forms;
using HeadlessPlatform;
using Xamarin.Forms;

Platform.Init();
var app = new App();
Platform.Start(app);
Print(app.MainPage);

static void Print(Page page)
{
    switch (page)
    {
        case FlyoutPage flyout:
            Print(flyout.Detail);
            return;
        case NavigationPage navigation:
            Print(navigation.CurrentPage);
            return;
    }
    Console.WriteLine($"== {page.Title ?? page.GetType().Name} ==");
    foreach (var item in page.ToolbarItems)
        Console.WriteLine($"({item.Text})");
    foreach (var element in page.Descendants().OfType<VisualElement>().Where(IsShown))
    {
        if (element is Label label && !string.IsNullOrEmpty(label.Text))
            Console.WriteLine(label.Text);
        else if (element is Button button)
            Console.WriteLine($"[{button.Text}]");
        else if (element is Entry entry)
            Console.WriteLine($"<{entry.Text ?? entry.Placeholder}>");
    }
}

static bool IsShown(VisualElement element)
{
    for (Element e = element; e != null; e = e.Parent)
    {
        if (e is VisualElement visual && !visual.IsVisible)
            return false;
    }
    return true;
}
