using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Xunit;

// The stand-in's events and settings are process-wide: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace autoreplyprint.cs.Tests
{

/// <summary>
/// The printer's side on loopback: a port opened through the binding with CP_Port_OpenTcp, whose
/// peer keeps what the stand-in sends and answers the requests it is given.
/// </summary>
public sealed class LoopbackPrinter : IDisposable
{
  private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
  private readonly Socket peer;
  private readonly List<byte> received = new List<byte>();
  private readonly List<(byte[] Request, byte[] Answer)> answers = new List<(byte[], byte[])>();
  private int taken;
  private int scanned;

  public readonly UIntPtr Handle;

  public LoopbackPrinter(int autoreplymode = 0)
  {
    listener.Start();
    Handle = AutoReplyPrint.CP_Port_OpenTcp(null, "127.0.0.1", (ushort)((IPEndPoint)listener.LocalEndpoint).Port, 2000, autoreplymode);
    peer = listener.AcceptSocket();
    new Thread(Run) { IsBackground = true }.Start();
  }

  /// <summary>Bytes from strings (each char one byte), numbers (one byte each) and byte arrays.</summary>
  public static byte[] Bytes(params object[] parts)
  {
    var bytes = new List<byte>();
    foreach (object part in parts)
    {
      if (part is string s) bytes.AddRange(Encoding.Latin1.GetBytes(s));
      else if (part is byte[] b) bytes.AddRange(b);
      else bytes.Add(Convert.ToByte(part));
    }
    return bytes.ToArray();
  }

  /// <summary>Answers each later request with the answer given.</summary>
  public void Answer(object request, object answer)
  {
    lock (received)
    {
      answers.Add((Bytes(request), Bytes(answer)));
    }
  }

  public void Send(params object[] parts)
  {
    peer.Send(Bytes(parts));
  }

  /// <summary>The next bytes the printer received must be these.</summary>
  public void Expect(params object[] parts)
  {
    byte[] expected = Bytes(parts);
    byte[] got;
    lock (received)
    {
      var until = DateTime.UtcNow.AddSeconds(5);
      while (received.Count - taken < expected.Length && DateTime.UtcNow < until) Monitor.Wait(received, 100);
      got = received.GetRange(taken, Math.Min(expected.Length, received.Count - taken)).ToArray();
      taken += got.Length;
    }
    Assert.Equal(Convert.ToHexString(expected), Convert.ToHexString(got));
  }

  public void HangUp()
  {
    peer.Shutdown(SocketShutdown.Both);
  }

  public void Dispose()
  {
    AutoReplyPrint.CP_Port_Close(Handle);
    peer.Close();
    listener.Stop();
  }

  public static void WaitUntil(Func<bool> condition)
  {
    var watch = Stopwatch.StartNew();
    while (!condition() && watch.ElapsedMilliseconds < 5000) Thread.Sleep(10);
    Assert.True(condition());
  }

  [DllImport("libc", EntryPoint = "setenv")]
  public static extern int SetEnv(string name, string value, int overwrite);

  private void Run()
  {
    var buffer = new byte[4096];
    int n;
    try
    {
      while ((n = peer.Receive(buffer)) > 0)
      {
        lock (received)
        {
          received.AddRange(new ArraySegment<byte>(buffer, 0, n));
          for (; scanned < received.Count; scanned++)
          {
            foreach (var (request, answer) in answers)
            {
              if (scanned + 1 >= request.Length && received.GetRange(scanned + 1 - request.Length, request.Length).SequenceEqual(request)) peer.Send(answer);
            }
          }
          Monitor.PulseAll(received);
        }
      }
    }
    catch (SocketException)
    {
    }
    catch (ObjectDisposedException)
    {
    }
  }
}
}
