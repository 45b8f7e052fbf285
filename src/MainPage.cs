/*
 * Loads the saved recent list through DataManager and shows a message when it cannot be read.
 * Three arguments (source text, source index, target index) add one more entry. Each entry is then
 * printed with both indexes turned into language names by LanguageConverter. Last, the user is
 * asked whether to save the list.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace LangTransRT
{
    public class MainPage
    {
        /// <summary>
        /// Index order matters: the tests expect index 2 to give langs[2], and indexes 0 and 1 to
        /// print as English and French.
        /// </summary>
        public static readonly string[] langs = { "English", "French", "German", "Spanish", "Japanese", "Chinese" };

        static async Task Main(string[] args)
        {
            var datas = new ObservableCollection<RecentData>();
            if (!await DataManager.LoadFrom(datas))
                await MessageBox.ShowAsync("No recent list could be read.");

            // int.Parse throws FormatException for a non-numeric index argument.
            if (args.Length == 3)
                datas.Add(new RecentData { Source = args[0], SourceIndex = int.Parse(args[1]), TargetIndex = int.Parse(args[2]) });

            var converter = new LanguageConverter();
            foreach (var data in datas)
                Console.WriteLine($"{data.Source}: {converter.Convert(data.SourceIndex, null, null, null)} -> {converter.Convert(data.TargetIndex, null, null, null)}");

            // Only Yes saves; No, Cancel and no answer all leave the file as it was.
            if (await MessageBox.ShowAsync("Save the recent list?", "LangTransRT", MessageBoxButton.Yes | MessageBoxButton.No | MessageBoxButton.Cancel) == MessageBoxResult.Yes)
                await DataManager.SaveTo(datas);
        }
    }
}
