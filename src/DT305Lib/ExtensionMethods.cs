using System;
using System.Windows.Forms;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace wup1
{
  public static class ExtensionMethods
  {
    /// <summary>
    /// Waits for the asynchronous operation to complete while pumping window messages, and returns its result.
    /// </summary>
    public static T WaitForResult<T>(this IAsyncOperation<T> asyncOp)
    {
      var signal = new System.Threading.AutoResetEvent(false);

      asyncOp.Completed += (x, y) =>
      {
        signal.Set();
      };

      bool done = false;

      // Polls every 50 ms and pumps window messages between waits so a UI-thread caller keeps
      // handling messages.
      while (!done)
      {
        done = signal.WaitOne(TimeSpan.FromMilliseconds(50));
        Application.DoEvents();
      }

      // GetResults throws if the operation failed or was cancelled.
      return asyncOp.GetResults();
    }

    /// <summary>Converts a <see cref="IBuffer"/> to a <see cref="Byte"/> array.</summary>
    /// <param name="buf">The buffer to convert</param>
    /// <returns>A byte array that represents the buffer.</returns>
    public static byte[] ToBytes(this IBuffer buf)
    {
      using (DataReader dr = DataReader.FromBuffer(buf))
      {
        // Sized from Length, not Capacity, so only the filled bytes are read.
        var output = new byte[buf.Length];
        dr.ReadBytes(output);

        return output;
      }
    }

    /// <summary>Converts a <see cref="Byte"/> array to a <see cref="IBuffer"/>.</summary>
    /// <param name="bytes">The byte array to convert.</param>
    /// <returns>The IBuffer that represents the byte array.</returns>
    public static IBuffer ToIBuffer(this byte[] bytes)
    {
      using (DataWriter dw = new DataWriter())
      {
        dw.WriteBytes(bytes);
        // Detached before the writer is disposed, so the buffer outlives it.
        return dw.DetachBuffer();
      }
    }

    /// <summary>Converts a <see cref="Byte"/> to a ascii bytes array.</summary>
    /// <param name="src">The byte to convert.</param>
    /// <returns>The ascii bytes array that represents the byte.</returns>
    public static byte[] ToAsciiBytes(this byte src)
    {
      // High nibble first, so 0x3C gives { '3', 'C' }.
      var result = new byte[] { (byte)(src >> 4), (byte)(src & 0xf) };
      for (int i = 0; i < result.Length; i++)
      {
        // 0x30 maps 0-9 to '0'-'9'; 0x37 maps 10-15 to uppercase 'A'-'F'.
        result[i] += (byte)(result[i] < 0xa ? 0x30 : 0x37);
      }

      return result;
    }
  }
}
