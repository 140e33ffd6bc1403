/// <summary>
/// A fixed number of bits, stored eight to a byte.
/// </summary>
public class BitSet
{
	private byte[] bytes;
	private int count;

	public BitSet(int count)
	{
		this.count = count;
		bytes = new byte[(count + 7) / 8];
	}

	public int Count
	{
		get { return count; }
	}

	public bool this[int index]
	{
		get { return GetBit(index); }
		set { SetBit(index, value); }
	}

	public bool GetBit(int index)
	{
		return (bytes[index / 8] & (1 << (index % 8))) != 0;
	}

	public void SetBit(int index)
	{
		SetBit(index, true);
	}

	public void SetBit(int index, bool value)
	{
		if (value)
			bytes[index / 8] |= (byte)(1 << (index % 8));
		else
			bytes[index / 8] &= (byte)~(1 << (index % 8));
	}

	/// <summary>
	/// Sets length bits from start.
	/// </summary>
	public void SetRange(int start, int length, bool value)
	{
		for (int i = start; i < start + length; i++)
			SetBit(i, value);
	}

	public void FlipBit(int index)
	{
		bytes[index / 8] ^= (byte)(1 << (index % 8));
	}

	/// <summary>
	/// Flips length bits from start.
	/// </summary>
	public void FlipRange(int start, int length)
	{
		for (int i = start; i < start + length; i++)
			FlipBit(i);
	}

	public void Clear()
	{
		System.Array.Clear(bytes, 0, bytes.Length);
	}
}
