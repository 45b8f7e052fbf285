// Stand-in for the Windows Runtime's Windows.UI.Popups: the dialog is asked on the console.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Windows.UI.Popups
{
    public delegate void UICommandInvokedHandler(UICommand command);

    public record UICommand(string Label, UICommandInvokedHandler Invoked);

    public class MessageDialog(string content, string title)
    {
        public readonly List<UICommand> Commands = new();
        public uint CancelCommandIndex { get; set; } = uint.MaxValue;

        // Asks until an answer names a command or is empty (Escape); the end of input chooses none.
        public Task<UICommand> ShowAsync()
        {
            Console.WriteLine(title == null ? content : title + "\n" + content);
            string line;
            UICommand chosen;
            do
            {
                Console.Write(string.Join(" / ", Commands.Select(command => command.Label)) + "? ");
                line = Console.ReadLine();
                chosen = line == "" ? Commands.ElementAtOrDefault((int)CancelCommandIndex)
                    : Commands.Find(command => command.Label.Equals(line, StringComparison.OrdinalIgnoreCase));
            }
            while (chosen == null && !string.IsNullOrEmpty(line));
            chosen?.Invoked(chosen);
            return Task.FromResult(chosen);
        }
    }
}
