/*
 * Exercises the port layer through the binding: listing device files under a folder named by an
 * environment variable, opening and closing TCP ports and noticing a hang-up, raw reads and writes
 * with their timeouts, COM and LPT opens on a plain file, and the process-wide written, received
 * and closed events. Three tests use a loopback printer as the TCP peer. The environment setting
 * is process-wide, so the listing test restores it when done.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Xunit;

namespace autoreplyprint.cs.Tests
{

public class PortTests
{
  [Fact]
  public void ListsThePortsUnderTheDevicesFolderAsFullPaths()
  {
    string dir = Directory.CreateTempSubdirectory().FullName;
    try
    {
      // This is set before any listing, since the listing reads its folder from the variable;
      // while the folder is still empty, both calls return null rather than an empty array.
      LoopbackPrinter.SetEnv("AUTOREPLYPRINT_DEVICES", dir, 1);
      Assert.Null(AutoReplyPrint.CP_Port_EnumCom());
      Assert.Null(AutoReplyPrint.CP_Port_EnumUsb());
      Directory.CreateDirectory(Path.Combine(dir, "usb"));
      // Only ttyS0 and ttyUSB1 count as COM ports, lp0 as LPT and usb/lp2 as USB; the bare "tty",
      // loop0 and usb/hiddev0 are left out of every list.
      foreach (string name in new[] { "ttyS0", "ttyUSB1", "lp0", "usb/lp2", "tty", "loop0", "usb/hiddev0" })
      {
        File.WriteAllBytes(Path.Combine(dir, name), new byte[0]);
      }
      Assert.Equal(new[] { dir + "/ttyS0", dir + "/ttyUSB1" }, AutoReplyPrint.CP_Port_EnumCom());
      Assert.Equal(new[] { dir + "/lp0" }, AutoReplyPrint.CP_Port_EnumLpt());
      Assert.Equal(new[] { dir + "/usb/lp2" }, AutoReplyPrint.CP_Port_EnumUsb());
    }
    finally
    {
      // Restores the folder, so later tests in the process list /dev again.
      LoopbackPrinter.SetEnv("AUTOREPLYPRINT_DEVICES", "/dev", 1);
      Directory.Delete(dir, true);
    }
  }

  [Fact]
  public void OpensAndClosesATcpPortAndGivesZeroForWhatCannotBeOpened()
  {
    using (var printer = new LoopbackPrinter())
    {
      Assert.Equal(1, AutoReplyPrint.CP_Port_IsOpened(printer.Handle));
      Assert.Equal(1, AutoReplyPrint.CP_Port_IsConnectionValid(printer.Handle));
      printer.HangUp();
      // The lost connection is noticed some time after the hang-up, so the test polls until
      // validity drops to 0.
      LoopbackPrinter.WaitUntil(() => AutoReplyPrint.CP_Port_IsConnectionValid(printer.Handle) == 0);
      AutoReplyPrint.CP_Port_Close(printer.Handle);
      // The handle value is still held, but after Close it reads as not opened.
      Assert.Equal(0, AutoReplyPrint.CP_Port_IsOpened(printer.Handle));
    }
    var listener = new TcpListener(IPAddress.Loopback, 0);
    listener.Start();
    // Taking a free port and then stopping its listener leaves a port nobody listens on, so the
    // connect fails and the open gives a zero handle.
    ushort unused = (ushort)((IPEndPoint)listener.LocalEndpoint).Port;
    listener.Stop();
    Assert.Equal(UIntPtr.Zero, AutoReplyPrint.CP_Port_OpenTcp(null, "127.0.0.1", unused, 1000, 0));
    Assert.Equal(UIntPtr.Zero, AutoReplyPrint.CP_Port_OpenLpt("/nonexistent/lp0"));
    Assert.Equal(0, AutoReplyPrint.CP_Port_IsOpened(UIntPtr.Zero));
  }

  [Fact]
  public void ReadsAndWritesRawBytes()
  {
    var buffer = new byte[16];
    UIntPtr h;
    using (var printer = new LoopbackPrinter())
    {
      h = printer.Handle;
      Assert.Equal(3, AutoReplyPrint.CP_Port_Write(h, new byte[] { 1, 2, 3 }, 3, 1000));
      printer.Expect(1, 2, 3);
      printer.Send("ab\ncd");
      LoopbackPrinter.WaitUntil(() => AutoReplyPrint.CP_Port_Available(h) == 5);
      // Reads up to and including the newline: 3 of the 5 waiting bytes, which leaves "cd".
      Assert.Equal(3, AutoReplyPrint.CP_Port_ReadUntilByte(h, buffer, 16, 1000, (byte)'\n'));
      Assert.Equal("ab\n", Encoding.ASCII.GetString(buffer, 0, 3));
      // Gives the 2 bytes that are left, although 16 were asked for.
      Assert.Equal(2, AutoReplyPrint.CP_Port_Read(h, buffer, 16, 100));
      Assert.Equal("cd", Encoding.ASCII.GetString(buffer, 0, 2));
      var watch = Stopwatch.StartNew();
      Assert.Equal(0, AutoReplyPrint.CP_Port_Read(h, buffer, 16, 300));
      // With nothing to read, Read returns 0 only after about its 300 ms timeout; the 250 allows
      // for timer slack.
      Assert.True(watch.ElapsedMilliseconds >= 250);
      printer.Send("xyz");
      LoopbackPrinter.WaitUntil(() => AutoReplyPrint.CP_Port_Available(h) == 3);
      // Drops the 3 buffered bytes without reading them.
      AutoReplyPrint.CP_Port_SkipAvailable(h);
      Assert.Equal(0, AutoReplyPrint.CP_Port_Available(h));
    }
    // Once Dispose has closed the port, write, read and available all give -1 for the old handle.
    Assert.Equal(-1, AutoReplyPrint.CP_Port_Write(h, buffer, 1, 100));
    Assert.Equal(-1, AutoReplyPrint.CP_Port_Read(h, buffer, 1, 100));
    Assert.Equal(-1, AutoReplyPrint.CP_Port_Available(h));
  }

  [Fact]
  public void WritesThroughComAndLptOnAPlainFileLandInTheFile()
  {
    string file = Path.GetTempFileName();
    try
    {
      // The COM open succeeds on a plain file, serial settings and all.
      UIntPtr com = AutoReplyPrint.CP_Port_OpenCom(file, 9600, AutoReplyPrint.CP_ComDataBits_8, AutoReplyPrint.CP_ComParity_NoParity, AutoReplyPrint.CP_ComStopBits_One, AutoReplyPrint.CP_ComFlowControl_None, 0);
      Assert.Equal(2, AutoReplyPrint.CP_Port_Write(com, Encoding.ASCII.GetBytes("AB"), 2, 1000));
      AutoReplyPrint.CP_Port_Close(com);
      UIntPtr lpt = AutoReplyPrint.CP_Port_OpenLpt(file);
      Assert.Equal(2, AutoReplyPrint.CP_Port_Write(lpt, Encoding.ASCII.GetBytes("CD"), 2, 1000));
      AutoReplyPrint.CP_Port_Close(lpt);
      // "ABCD" shows that the LPT open kept the bytes from the COM write and added its own after
      // them rather than over them.
      Assert.Equal("ABCD", File.ReadAllText(file));
    }
    finally
    {
      File.Delete(file);
    }
  }

  [Fact]
  public void PortEventsFireWithHandleBytesAndPrivateDataUntilRemoved()
  {
    var seen = new List<string>();
    using var first = new LoopbackPrinter();
    using var second = new LoopbackPrinter();
    // The handlers are process-wide and may see other handles, so only events for these two ports
    // are recorded, and by name.
    string Port(UIntPtr handle) => handle == first.Handle ? "first" : handle == second.Handle ? "second" : null;
    void Note(UIntPtr handle, string what)
    {
      // Adds under a lock, as the callbacks may run on a thread other than the test's.
      if (Port(handle) != null) lock (seen) seen.Add(Port(handle) + " " + what);
    }
    AutoReplyPrint.CP_OnPortWrittenEvent onWritten = (handle, buffer, count, data) => Note(handle, "written " + Marshal.PtrToStringAnsi(buffer, count) + " " + data);
    AutoReplyPrint.CP_OnPortReceivedEvent onReceived = (handle, buffer, count, data) => Note(handle, "received " + Marshal.PtrToStringAnsi(buffer, count) + " " + data);
    AutoReplyPrint.CP_OnPortClosedEvent onClosed = (handle, data) => Note(handle, "closed " + data);
    // Each handler is registered with its own private data, 7, 8 or 9, which comes back as the
    // callback's last argument.
    AutoReplyPrint.CP_Port_AddOnPortWrittenEvent(onWritten, (UIntPtr)7);
    AutoReplyPrint.CP_Port_AddOnPortReceivedEvent(onReceived, (UIntPtr)8);
    AutoReplyPrint.CP_Port_AddOnPortClosedEvent(onClosed, (UIntPtr)9);
    AutoReplyPrint.CP_Port_Write(first.Handle, Encoding.ASCII.GetBytes("hi"), 2, 1000);
    first.Send("ok");
    // Waits until "ok" is buffered before closing, so it is received while the handler is still
    // registered.
    LoopbackPrinter.WaitUntil(() => AutoReplyPrint.CP_Port_Available(first.Handle) == 2);
    AutoReplyPrint.CP_Port_Close(first.Handle);
    AutoReplyPrint.CP_Port_RemoveOnPortWrittenEvent(onWritten);
    AutoReplyPrint.CP_Port_RemoveOnPortReceivedEvent(onReceived);
    AutoReplyPrint.CP_Port_RemoveOnPortClosedEvent(onClosed);
    // After the handlers are removed, the second port's write, receipt and close must add nothing.
    AutoReplyPrint.CP_Port_Write(second.Handle, Encoding.ASCII.GetBytes("no"), 2, 1000);
    second.Send("no");
    LoopbackPrinter.WaitUntil(() => AutoReplyPrint.CP_Port_Available(second.Handle) == 2);
    AutoReplyPrint.CP_Port_Close(second.Handle);
    Assert.Equal(new[] { "first written hi 7", "first received ok 8", "first closed 9" }, seen);
    // Keeps the delegates reachable until here, after the last call that could fire them, so they
    // are not collected while registered.
    GC.KeepAlive(onWritten);
    GC.KeepAlive(onReceived);
    GC.KeepAlive(onClosed);
  }
}
}
