/*
 * Saves the recent-entry list to a binary data.dat file in the app's local folder and reads it
 * back. SaveTo writes a little-endian Int32 count, then for each record the UTF-8 byte length of
 * Source, its bytes and two Int32 indexes. LoadFrom must read the same fields in the same order,
 * and reports any failure, including a missing file, as false.
 */
using System;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.Storage.Streams;
using System.Collections.ObjectModel;

namespace LangTransRT
{
    public static class DataManager
    {
        public static async Task SaveTo(ObservableCollection<RecentData> datas)
        {
            // ReplaceExisting means each save starts from an empty file instead of appending to an
            // earlier one.
            StorageFile target = await ApplicationData.Current.LocalFolder.CreateFileAsync("data.dat", CreationCollisionOption.ReplaceExisting);
            
            IRandomAccessStream stream = await target.OpenAsync(FileAccessMode.ReadWrite);

            FileRandomAccessStream fstream = stream as FileRandomAccessStream;

            DataWriter writer = new DataWriter(fstream);
            writer.UnicodeEncoding = UnicodeEncoding.Utf8;
            writer.ByteOrder = ByteOrder.LittleEndian;

            writer.WriteInt32(datas.Count);
            foreach (var i in datas)
            {
                // The prefix is a byte count under the UTF-8 encoding set above, e.g. "día" gives
                // 4, not 3, which is what ReadString(length) expects on load.
                writer.WriteUInt32(writer.MeasureString(i.Source));
                writer.WriteString(i.Source);

                writer.WriteInt32(i.SourceIndex);

                writer.WriteInt32(i.TargetIndex);
            }

            // StoreAsync commits the writer's buffer to the stream; without it nothing written
            // above reaches the file.
            await writer.StoreAsync();
            await writer.FlushAsync();

            fstream.Dispose();
        }

        public async static Task<bool> LoadFrom(ObservableCollection<RecentData> datas)
        {
            try
            {
                var target = await ApplicationData.Current.LocalFolder.GetFileAsync("data.dat");

                IRandomAccessStream stream = await target.OpenAsync(FileAccessMode.Read);

                using FileRandomAccessStream fstream = stream as FileRandomAccessStream;

                DataReader reader = new DataReader(fstream);
                reader.UnicodeEncoding = UnicodeEncoding.Utf8;
                reader.ByteOrder = ByteOrder.LittleEndian;

                // Buffers the whole file so the synchronous Read calls below have their data.
                await reader.LoadAsync((uint)fstream.Size);

                int count = reader.ReadInt32();

                for (var i = 0; i < count; i++)
                {
                    RecentData data = new RecentData();

                    uint length = reader.ReadUInt32();
                    data.Source = reader.ReadString(length);

                    data.SourceIndex = reader.ReadInt32();

                    data.TargetIndex = reader.ReadInt32();

                    // Records are appended without clearing the collection, and any added before a
                    // failure stay in it.
                    datas.Add(data);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
