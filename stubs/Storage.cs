// Stand-in for the Windows Runtime's Windows.Storage(.Streams): files in LocalState beside the
// program, UTF-8 and little-endian; async members finish at once.
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Windows.Storage.Streams;

namespace Windows.Storage
{
    public enum CreationCollisionOption
    {
        ReplaceExisting
    }

    public enum FileAccessMode
    {
        Read = FileAccess.Read,
        ReadWrite = FileAccess.ReadWrite
    }

    public class ApplicationData
    {
        public static readonly ApplicationData Current = new();
        public readonly StorageFolder LocalFolder = new(Path.Combine(AppContext.BaseDirectory, "LocalState"));
    }

    public class StorageFolder(string path)
    {
        public Task<StorageFile> CreateFileAsync(string name, CreationCollisionOption option)
        {
            Directory.CreateDirectory(path);
            File.Create(Path.Combine(path, name)).Dispose();
            return GetFileAsync(name);
        }

        public Task<StorageFile> GetFileAsync(string name)
        {
            var file = Path.Combine(path, name);
            return File.Exists(file) ? Task.FromResult(new StorageFile(file)) : throw new FileNotFoundException(null, file);
        }
    }

    public class StorageFile(string path)
    {
        public Task<IRandomAccessStream> OpenAsync(FileAccessMode mode) =>
            Task.FromResult<IRandomAccessStream>(new FileRandomAccessStream(path, (FileAccess)mode));
    }
}

namespace Windows.Storage.Streams
{
    public enum UnicodeEncoding
    {
        Utf8
    }

    public enum ByteOrder
    {
        LittleEndian
    }

    /// <summary>
    /// This interface declares no members, unlike the Windows Runtime one, which has Size, Seek and
    /// others.
    /// </summary>
    public interface IRandomAccessStream
    {
    }

    public class FileRandomAccessStream(string path, FileAccess access) : FileStream(path, FileMode.Open, access), IRandomAccessStream
    {
        public ulong Size => (ulong)Length;
    }

    public class DataWriter(Stream stream) : BinaryWriter(stream)
    {
        /// <summary>
        /// These settings change nothing here: BinaryWriter always writes little-endian. The
        /// Windows Runtime DataWriter defaults to big-endian, and it honours ByteOrder.
        /// </summary>
        public UnicodeEncoding UnicodeEncoding { get; set; }
        public ByteOrder ByteOrder { get; set; }
        public void WriteInt32(int value) => Write(value);
        public void WriteUInt32(uint value) => Write(value);
        public void WriteString(string value) => Write(Encoding.UTF8.GetBytes(value));
        public uint MeasureString(string value) => (uint)Encoding.UTF8.GetByteCount(value);

        public Task StoreAsync()
        {
            Flush();
            return Task.CompletedTask;
        }

        public Task FlushAsync() => StoreAsync();
    }

    public class DataReader(Stream stream)
    {
        BinaryReader loaded;
        public UnicodeEncoding UnicodeEncoding { get; set; }
        public ByteOrder ByteOrder { get; set; }

        /// <summary>
        /// Returns a plain Task with no count of the bytes loaded, unlike the Windows Runtime's
        /// LoadAsync, which reports that count.
        /// </summary>
        public Task LoadAsync(uint count)
        {
            loaded = new BinaryReader(new MemoryStream(new BinaryReader(stream).ReadBytes((int)count)));
            return Task.CompletedTask;
        }

        // These throw, like the real reads, when too few bytes are loaded.
        public int ReadInt32() => loaded.ReadInt32();
        public uint ReadUInt32() => loaded.ReadUInt32();
        public string ReadString(uint length) => length <= loaded.BaseStream.Length - loaded.BaseStream.Position
            ? Encoding.UTF8.GetString(loaded.ReadBytes((int)length)) : throw new EndOfStreamException();
    }
}
