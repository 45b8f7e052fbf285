/*
 * Gives a MessageBox-style call over MessageDialog: each flag in the button argument adds one
 * command, and that command's callback stores the matching result before the awaited dialog
 * returns it.
 */
using System;
using System.Threading.Tasks;
using Windows.UI.Popups;

namespace LangTransRT
{
    internal class MessageBox
    {
        public static async Task<MessageBoxResult> ShowAsync(string messageBoxText, string caption, MessageBoxButton button)
        {
            // Stays None if the dialog closes without any command being invoked.
            MessageBoxResult result = MessageBoxResult.None;

            MessageDialog dialog = new MessageDialog(messageBoxText, caption);

            if (button.HasFlag(MessageBoxButton.OK))
                dialog.Commands.Add(new UICommand("OK", (cmd) => { result = MessageBoxResult.OK; }));

            if (button.HasFlag(MessageBoxButton.Yes))
                dialog.Commands.Add(new UICommand("Yes", (cmd) => { result = MessageBoxResult.Yes; }));

            if (button.HasFlag(MessageBoxButton.No))
                dialog.Commands.Add(new UICommand("No", (cmd) => { result = MessageBoxResult.No; }));

            if (button.HasFlag(MessageBoxButton.Cancel))
            {
                dialog.Commands.Add(new UICommand("Cancel", (cmd) => { result = MessageBoxResult.Cancel; }));
                // Cancel is added last, so Count - 1 is its index; marking it as the cancel
                // command makes Escape select it.
                dialog.CancelCommandIndex = (uint)dialog.Commands.Count - 1;
            }

            await dialog.ShowAsync();

            return result;
        }

        public static async Task<MessageBoxResult> ShowAsync(string messageBoxText)
        {
            // Shows a single OK button.
            return await ShowAsync(messageBoxText, null, MessageBoxButton.OK);
        }
    }
}
