/*
 * Checks network printer discovery against fake printers on loopback. A helper points the
 * discovery probe at a local UDP socket, reads the probe and answers it from two loopback
 * addresses. One test checks the probe text and that each answer reaches the callback once, with
 * its addresses, name and private data. The other checks that setting the cancel flag from inside
 * the callback ends the search well before its timeout.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace autoreplyprint.cs.Tests
{

public class DiscoveryTests
{
  /// <summary>Takes the probe on loopback and answers it as two printers, from 127.0.0.2 and 127.0.0.3.</summary>
  private static Task<string> Answer(UdpClient probe)
  {
    // This is set before the enumeration starts, so the enumeration sends its probe to this
    // socket's port.
    LoopbackPrinter.SetEnv("AUTOREPLYPRINT_DISCOVERY", "127.0.0.1:" + ((IPEndPoint)probe.Client.LocalEndPoint).Port, 1);
    return Task.Run(() =>
    {
      var from = new IPEndPoint(IPAddress.Any, 0);
      // Blocks until the probe arrives; from then on, from holds its sender, and both answers go
      // back to it.
      byte[] request = probe.Receive(ref from);
      for (int i = 2; i <= 3; i++)
      {
        using var printer = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0." + i), 0));
        printer.Send(Encoding.ASCII.GetBytes("\u001fPRINTER 00:11:22:33:44:0" + i + " Printer " + i + "\n"), from);
      }
      return Encoding.ASCII.GetString(request);
    });
  }

  [Fact]
  public async Task EachAnsweringPrinterIsReportedOnce()
  {
    using var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
    Task<string> request = Answer(probe);
    var found = new List<string>();
    int cancel = 0;
    AutoReplyPrint.CP_OnNetPrinterDiscovered onDiscovered = (local, mac, ip, name, data) => found.Add(string.Join("|", local, mac, ip, name, data));
    // The call blocks for up to its 1000 ms timeout, and each reply arrives as one callback
    // carrying the private data 5.
    AutoReplyPrint.CP_Port_EnumNetPrinter(1000, ref cancel, onDiscovered, (UIntPtr)5);
    Assert.Equal("\u001fDISCOVER?\n", await request);
    // The first field is the local address the probe left from, and the IP field matches each
    // reply's source address.
    Assert.Equal(new[] { "127.0.0.1|00:11:22:33:44:02|127.0.0.2|Printer 2|5", "127.0.0.1|00:11:22:33:44:03|127.0.0.3|Printer 3|5" }, found);
  }

  [Fact]
  public void CancelSetInTheCallbackEndsTheSearchEarly()
  {
    using var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
    Answer(probe);
    int calls = 0;
    // The callback captures cancel, so it lives in the closure, and the ref passed below points at
    // the same storage the callback sets to 1.
    int cancel = 0;
    AutoReplyPrint.CP_OnNetPrinterDiscovered onDiscovered = (local, mac, ip, name, data) =>
    {
      calls++;
      cancel = 1;
    };
    var watch = Stopwatch.StartNew();
    AutoReplyPrint.CP_Port_EnumNetPrinter(5000, ref cancel, onDiscovered, UIntPtr.Zero);
    Assert.Equal(1, calls);
    // One callback despite two replies, and a return well inside the 5000 ms timeout, show that
    // the flag ends the search early.
    Assert.True(watch.ElapsedMilliseconds < 2500);
  }
}
}
