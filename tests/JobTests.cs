/*
 * xUnit tests that run the program's entry point with console input and output redirected. They
 * also call LanguageConverter, DataManager and MessageBox directly. Start swaps in a StringReader
 * and a StringWriter before each run, so scripted answers feed the dialogs and printed lines can
 * be checked. Several tests delete or rewrite LocalState/data.dat first, so that each starts from
 * a known file.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace LangTransRT
{
    // One class, so that tests sharing standard input and data.dat run one at a time.
    public class JobTests
    {
        /// <summary>
        /// Same folder as the storage stub's LocalFolder, so the tests see exactly the file
        /// DataManager writes.
        /// </summary>
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "LocalState", "data.dat");

        static void DeleteData()
        {
            if (File.Exists(file))
                File.Delete(file);
        }

        /// <summary>
        /// Uses a tuple because RecentData does not override Equals, so the tests compare field
        /// values rather than references.
        /// </summary>
        static (string, int, int) Fields(RecentData data) => (data.Source, data.SourceIndex, data.TargetIndex);

        static string Start(string input, params string[] args)
        {
            var output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new StringReader(input));
            // Wraps args as the single element of the argument array, matching Main's one string[]
            // parameter.
            typeof(MainPage).Assembly.EntryPoint.Invoke(null, [args]);
            return output.ToString();
        }

        [Fact]
        public void StartSavesAnEntryThatTheNextRunLists()
        {
            DeleteData();
            var listed = "Hello: English -> French";
            // With no data file the load fails, so "ok" answers that message and "yes" answers the
            // save question.
            Assert.Contains(listed, Start("ok\nyes\n", "Hello", "0", "1"));
            // No arguments this time, so the listed line can only come from the saved file; "no"
            // declines saving again.
            Assert.Contains(listed, Start("no\n"));
        }

        [Fact]
        public void ConverterNamesTheLanguageOfAnIndex()
        {
            var converter = new LanguageConverter();
            Assert.Equal(MainPage.langs[2], converter.Convert(2, typeof(string), null, null));
            Assert.Throws<NotSupportedException>(() => converter.ConvertBack("German", typeof(int), null, null));
        }

        [Fact]
        public async Task RecentListIsSavedAndAppendedOnLoad()
        {
            DeleteData();
            ObservableCollection<RecentData> loaded = [new() { Source = "kept" }];
            Assert.False(await DataManager.LoadFrom(loaded));

            ObservableCollection<RecentData> saved = [new() { Source = "héllo", SourceIndex = 1, TargetIndex = 2 }, new() { Source = "Hi", TargetIndex = 3 }];
            await DataManager.SaveTo(saved);
            var bytes = File.ReadAllBytes(file);
            // A little-endian entry count of 2, then 6: the UTF-8 byte length of "héllo", where é
            // takes two bytes.
            Assert.Equal(new byte[] { 2, 0, 0, 0, 6, 0, 0, 0 }, bytes[..8]);
            Assert.True(await DataManager.LoadFrom(loaded));
            // Prepend shows that loading appends to the collection instead of clearing it.
            Assert.Equal(saved.Select(Fields).Prepend(("kept", 0, 0)), loaded.Select(Fields));

            // Cut inside "Hi": the entry before it is added, and the file can be saved again.
            File.WriteAllBytes(file, bytes[..27]);
            Assert.False(await DataManager.LoadFrom(loaded));
            // Four entries: "kept", the two from the full load, and "héllo" from the cut load.
            Assert.Equal(4, loaded.Count);
            await DataManager.SaveTo(saved);
            // Identical bytes show that the failed load left no handle open that would stop a
            // rewrite.
            Assert.Equal(bytes, File.ReadAllBytes(file));
            // File.OpenRead shares only for reading, so SaveTo cannot open the file for writing
            // and fails.
            using (File.OpenRead(file))
                await Assert.ThrowsAsync<IOException>(() => DataManager.SaveTo(saved));
        }

        [Fact]
        public async Task MessageBoxAnswersTheButtonChosen()
        {
            Task<MessageBoxResult> Ask() => MessageBox.ShowAsync("Save?", "Title", MessageBoxButton.Yes | MessageBoxButton.No | MessageBoxButton.Cancel);
            // "ok" is asked again here.
            Console.SetIn(new StringReader("ok\nno\n\n"));
            // "ok" matches no offered label and is asked again; "no" then gives No.
            Assert.Equal(MessageBoxResult.No, await Ask());
            // An empty line picks the cancel command, which gives Cancel.
            Assert.Equal(MessageBoxResult.Cancel, await Ask());
            // Input is used up, so no command is chosen and the result is None.
            Assert.Equal(MessageBoxResult.None, await Ask());
            Console.SetIn(new StringReader("ok\n"));
            Assert.Equal(MessageBoxResult.OK, await MessageBox.ShowAsync("Saved."));
        }
    }
}
