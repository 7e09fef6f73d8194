// The Android host's part, on the stand-in device: starts the app as MainActivity does, shows the
// page in front as text and takes a person's input, one command a line:
//   type NAME TEXT | enter NAME | tap NAME-or-LABEL [N] | row N | back | network off | network on
// While a dialog is open, the next line answers it with one of its buttons.
using System;
using System.Linq;
using G3InboundAPP;
using HandheldDevice;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;

// Builds the app through this factory, as LoadApplication does on the phone, and prints the first
// page before any input is read.
var device = Handheld.Start(() => new App());
Show(device);
string line;
while ((line = Console.ReadLine()) != null)
{
    line = line.Trim();
    if (line == "")
    {
        continue;
    }
    Console.WriteLine("> " + line);
    try
    {
        // While a dialog is open, every line is taken as a button caption, even one that looks
        // like a command. An error from a caption the dialog lacks is caught and printed below.
        if (device.Dialog != null)
        {
            device.Answer(line);
        }
        else
        {
            // A limit of 3 keeps spaces inside the typed text: "type Email a b c" gives "type",
            // "Email" and "a b c". rest is everything after the first space, for the one-argument
            // commands.
            var words = line.Split(' ', 3);
            string rest = line.Contains(' ') ? line.Substring(line.IndexOf(' ') + 1) : "";
            switch (words[0])
            {
                case "type": device.Type(words[1], words.Length > 2 ? words[2] : ""); break;
                case "enter": device.Complete(rest); break;
                case "tap":
                    var last = rest.Split(' ').Last();
                    // A last word that parses as a number becomes the index: "tap Delete 2" calls
                    // Tap("Delete", 2). A caption that itself ends in a number, such as "Door 5",
                    // is split the same way. A single word like "tap Save" uses the one-argument
                    // Tap.
                    if (rest.Contains(' ') && int.TryParse(last, out var nth))
                    {
                        device.Tap(rest.Substring(0, rest.LastIndexOf(' ')), nth);
                    }
                    else
                    {
                        device.Tap(rest);
                    }
                    break;
                // A non-numeric row throws from int.Parse. The catch prints the message and the
                // screen is redrawn.
                case "row": device.Row(int.Parse(rest)); break;
                case "back": device.Back(); break;
                case "network": device.Network(rest == "on"); break;
                // continue skips the closed check and the redraw, so an unknown command prints
                // only this help.
                default: Console.WriteLine("commands: type NAME TEXT | enter NAME | tap NAME-or-LABEL [N] | row N | back | network off | network on"); continue;
            }
        }
    }
    catch (Exception e)
    {
        Console.WriteLine("! " + e.Message);
    }
    // Checked after every command and every dialog answer, since a confirmed exit may close the
    // app.
    if (device.Closed)
    {
        Console.WriteLine("(the app closed)");
        break;
    }
    Show(device);
}

static void Show(Handheld device)
{
    // Prints the page's type name as a header, then its visible elements, the loading text if one
    // is shown, and an open dialog with its buttons in brackets.
    Console.WriteLine($"==== {device.Page.GetType().Name} ====");
    Print(device, device.Page);
    if (device.Loading != null)
    {
        Console.WriteLine($"  ({device.Loading}...)");
    }
    if (device.Dialog is Dialog dialog)
    {
        Console.WriteLine($"  *** {dialog.Title}: {dialog.Message}  [{string.Join("] [", dialog.Buttons)}]");
    }
}

static void Print(Handheld device, Element element)
{
    // Walks the logical tree depth first. A hidden visual element is skipped together with
    // everything inside it.
    foreach (var child in ((IElementController)element).LogicalChildren)
    {
        if (child is VisualElement visual && !visual.IsVisible)
        {
            continue;
        }
        switch (child)
        {
            case SfRadioButton radio:
                Console.WriteLine($"  ({(radio.IsChecked ? "x" : " ")}) {radio.Text}");
                break;
            case Label label:
                Console.WriteLine("  " + label.Text);
                break;
            case Entry entry:
                Console.WriteLine($"  {device.NameOf(entry)}: [{entry.Text}]");
                break;
            case Button button:
                Console.WriteLine($"  <{button.Text}>");
                break;
            // SfButton is a ContentView rather than a Button, so it needs its own case. Its
            // caption is read from the first Label inside its content, and its name is appended
            // when it has one.
            case SfButton sfButton:
                var caption = ((IElementController)sfButton.Content).LogicalChildren.OfType<Label>().FirstOrDefault()?.Text;
                Console.WriteLine($"  <{caption}>" + (device.NameOf(sfButton) is string name ? $" ({name})" : ""));
                break;
            case SfDataGrid grid:
                // The casts expect the grid's content to be a StackLayout of row StackLayouts. The
                // first row prints without a number and the rest as 1:, 2: and so on.
                var rows = ((StackLayout)grid.Content).Children;
                for (int i = 0; i < rows.Count; i++)
                {
                    // Label cells show their text and Button cells show their text in angle
                    // brackets. Any other cell prints empty, keeping the column separators
                    // aligned.
                    var cells = ((StackLayout)rows[i]).Children.Select(c => c is Label l ? l.Text : c is Button b ? $"<{b.Text}>" : "");
                    Console.WriteLine($"  {(i == 0 ? "  " : i + ":")} {string.Join(" | ", cells)}");
                }
                break;
            default:
                Print(device, child);
                break;
        }
    }
}
