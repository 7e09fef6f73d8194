// Part of the Android device stand-in: an alert or action sheet that a page raised, open until the
// person answers it with one of its buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;

namespace HandheldDevice
{
    public sealed class Dialog
    {
        private readonly AlertArguments alert;
        private readonly ActionSheetArguments sheet;

        internal Dialog(AlertArguments alert)
        {
            this.alert = alert;
            Title = alert.Title;
            Message = alert.Message;
            Buttons = new[] { alert.Accept, alert.Cancel }.Where(b => b != null).ToList();
        }

        internal Dialog(ActionSheetArguments sheet)
        {
            this.sheet = sheet;
            Title = sheet.Title;
            Buttons = sheet.Buttons.Concat(new[] { sheet.Destruction, sheet.Cancel }).Where(b => b != null).ToList();
        }

        public string Title { get; }

        public string Message { get; }

        public IReadOnlyList<string> Buttons { get; }

        internal void Answer(string button)
        {
            if (!Buttons.Contains(button))
            {
                throw new ArgumentException($"The dialog has no button '{button}'");
            }
            if (alert != null)
            {
                // Buttons are matched by text, so if Accept and Cancel share a caption this always
                // gives true; Android's dialog tells the two apart.
                alert.SetResult(button == alert.Accept);
            }
            else
            {
                sheet.SetResult(button);
            }
        }
    }
}
