using System.IO;

/// <summary>
/// Values written to and read from a file in binary, through a memory stream.
/// </summary>
public class BinarySerializer
{
	private string path;
	private bool isNew;
	private MemoryStream stream = new MemoryStream();
	private BinaryWriter writer;
	private BinaryReader reader;

	public BinarySerializer(string path)
	{
		this.path = path;
		isNew = !File.Exists(path);
		writer = new BinaryWriter(stream);
		reader = new BinaryReader(stream);
	}

	public MemoryStream Stream
	{
		get { return stream; }
	}

	/// <summary>
	/// True when the file did not exist.
	/// </summary>
	public bool IsNew()
	{
		return isNew;
	}

	public void Write(bool value)
	{
		writer.Write(value);
	}

	public void Write(int value)
	{
		writer.Write(value);
	}

	public bool ReadBoolean()
	{
		return reader.ReadBoolean();
	}

	public int ReadInt32()
	{
		return reader.ReadInt32();
	}

	/// <summary>
	/// Writes what was written to the file.
	/// </summary>
	public void Serialize()
	{
		writer.Flush();
		File.WriteAllBytes(path, stream.ToArray());
	}

	/// <summary>
	/// Reads the file for reading back; false when it cannot be read.
	/// </summary>
	public bool Deserialize()
	{
		try
		{
			stream = new MemoryStream(File.ReadAllBytes(path));
		}
		catch (IOException)
		{
			return false;
		}
		writer = new BinaryWriter(stream);
		reader = new BinaryReader(stream);
		return true;
	}

	public void CloseFileStream()
	{
		stream.Dispose();
	}
}
