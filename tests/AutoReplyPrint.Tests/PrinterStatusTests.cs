/*
 * Checks the printer-level calls against a loopback printer. Reports that the printer pushes in
 * its data stream update stored values and fire events while plain data stays readable. Queries
 * are answered by canned replies. Real-time queries are tried both with and without an answer,
 * including how long a missing answer takes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using Xunit;

namespace autoreplyprint.cs.Tests
{

public class PrinterStatusTests
{
  [Fact]
  public void ReportsComeThroughTheirCallsAndEventsAndLeaveTheDataAlone()
  {
    // The port is opened with auto-reply mode 1 for the reports sent below.
    using var printer = new LoopbackPrinter(1);
    UIntPtr h = printer.Handle;
    long error = 0, info = 0, timestamp = 0;
    uint count = 0, page = 0;
    double print = 0, tear = 0;
    // Before any report has arrived, each getter returns nonzero.
    Assert.NotEqual(0, AutoReplyPrint.CP_Printer_GetPrinterStatusInfo(h, ref error, ref info, ref timestamp));
    Assert.NotEqual(0, AutoReplyPrint.CP_Printer_GetPrinterReceivedInfo(h, ref count, ref timestamp));
    Assert.NotEqual(0, AutoReplyPrint.CP_Printer_GetPrinterPrintedInfo(h, ref page, ref timestamp));
    Assert.NotEqual(0, AutoReplyPrint.CP_Printer_GetPrinterLabelPositionAdjustmentInfo(h, ref print, ref tear, ref timestamp));
    var events = new List<string>();
    AutoReplyPrint.CP_OnPrinterStatusEvent onStatus = (handle, e, i, data) => events.Add("status " + e + " " + i + " " + data);
    AutoReplyPrint.CP_OnPrinterReceivedEvent onReceived = (handle, n, data) => events.Add("received " + n + " " + data);
    AutoReplyPrint.CP_OnPrinterPrintedEvent onPrinted = (handle, id, data) => events.Add("printed " + id + " " + data);
    AutoReplyPrint.CP_Printer_AddOnPrinterStatusEvent(onStatus, (UIntPtr)1);
    AutoReplyPrint.CP_Printer_AddOnPrinterReceivedEvent(onReceived, (UIntPtr)2);
    AutoReplyPrint.CP_Printer_AddOnPrinterPrintedEvent(onPrinted, (UIntPtr)3);
    // The reports are mixed with plain data, and the printed report is cut in two with a pause
    // between the parts, so a report that spans two reads must be joined.
    printer.Send("pre\u001fLABELADJ 1.5 -0.5\n\u001fSTATUS 132 4\npost\u001fRECEIVED 1200\n\u001fPRIN");
    Thread.Sleep(100);
    printer.Send("TED 7\n");
    // The label adjustment report fires no event, so three events mean that the last report, the
    // split one, has been handled.
    LoopbackPrinter.WaitUntil(() => events.Count == 3);
    AutoReplyPrint.CP_Printer_RemoveOnPrinterStatusEvent(onStatus);
    AutoReplyPrint.CP_Printer_RemoveOnPrinterReceivedEvent(onReceived);
    AutoReplyPrint.CP_Printer_RemoveOnPrinterPrintedEvent(onPrinted);
    // Each event carries the report's numbers and the private data it was registered with.
    Assert.Equal(new[] { "status 132 4 1", "received 1200 2", "printed 7 3" }, events);

    Assert.Equal(0, AutoReplyPrint.CP_Printer_GetPrinterStatusInfo(h, ref error, ref info, ref timestamp));
    // Error 132 sets the no-paper and cover-up flags but not the cutter flag, and info 4 sets
    // label mode.
    Assert.True(AutoReplyPrint.CP_PRINTERSTATUS_ERROR_NOPAPER(error));
    Assert.True(AutoReplyPrint.CP_PRINTERSTATUS_ERROR_COVERUP(error));
    Assert.False(AutoReplyPrint.CP_PRINTERSTATUS_ERROR_CUTTER(error));
    Assert.True(AutoReplyPrint.CP_PRINTERSTATUS_INFO_LABELMODE(info));
    Assert.Equal(0, AutoReplyPrint.CP_Printer_GetPrinterReceivedInfo(h, ref count, ref timestamp));
    Assert.Equal(1200U, count);
    Assert.Equal(0, AutoReplyPrint.CP_Printer_GetPrinterPrintedInfo(h, ref page, ref timestamp));
    Assert.Equal(7U, page);
    Assert.Equal(0, AutoReplyPrint.CP_Printer_GetPrinterLabelPositionAdjustmentInfo(h, ref print, ref tear, ref timestamp));
    Assert.Equal((1.5, -0.5), (print, tear));
    var data = new byte[16];
    // The reports are taken out of the stream, so only the 7 plain bytes "prepost" are left to
    // read.
    Assert.Equal(7, AutoReplyPrint.CP_Port_Read(h, data, 16, 100));
    Assert.Equal("prepost", Encoding.ASCII.GetString(data, 0, 7));
  }

  [Fact]
  public void InformationComesFromThePrinterAndControlsReachIt()
  {
    using var printer = new LoopbackPrinter();
    UIntPtr h = printer.Handle;
    // Each Answer makes the printer reply whenever the request bytes appear in what it has
    // received.
    printer.Answer("\u001fRESOLUTION?\n", "\u001fRESOLUTION 72 0 8\n");
    printer.Answer(new byte[] { 0x1D, 0x49, 65 }, "_V2.31\0");
    uint width = 0, height = 0, dots = 0;
    Assert.Equal(0, AutoReplyPrint.CP_Printer_GetPrinterResolutionInfo(h, ref width, ref height, ref dots));
    Assert.Equal((72U, 0U, 8U), (width, height, dots));
    // The reply "_V2.31\0" is returned without its leading underscore and its trailing zero byte.
    Assert.Equal("V2.31", AutoReplyPrint.CP_Printer_GetPrinterFirmwareVersion(h));
    // The firmware query appears twice in what the printer received, after the resolution query.
    printer.Expect("\u001fRESOLUTION?\n", 0x1D, 0x49, 65, 0x1D, 0x49, 65);
    Assert.Equal(0, AutoReplyPrint.CP_Printer_SetPrinterLabelPositionAdjustmentInfo(h, 1.5, -2.25));
    printer.Expect("\u001fSETLABELADJ 1.5 -2.25\n");
    Assert.Equal(0, AutoReplyPrint.CP_Printer_ClearPrinterBuffer(h));
    // Clearing the buffer sends a fixed 10-byte sequence, and clearing the error sends a 3-byte
    // one.
    printer.Expect(0x10, 0x14, 8, 1, 3, 20, 1, 6, 2, 8);
    Assert.Equal(0, AutoReplyPrint.CP_Printer_ClearPrinterError(h));
    printer.Expect(0x10, 0x05, 1);
  }

  [Fact]
  public void RealTimeQueriesReadWhatThePrinterAnswers()
  {
    using var printer = new LoopbackPrinter();
    UIntPtr h = printer.Handle;
    byte[] answers = { 0x16, 0x16, 0x12, 0x1A };
    for (int n = 1; n <= 4; n++)
    {
      // Real-time query n, for n from 1 to 4, is answered with answers[n - 1].
      printer.Answer(new byte[] { 0x10, 0x04, (byte)n }, new[] { answers[n - 1] });
    }
    printer.Answer("\u001fPRINTRESULT?\n", "\u001fPRINTRESULT 1\n");
    int status = AutoReplyPrint.CP_Pos_QueryRTStatus(h, 1000);
    // The four answers are packed with the first in the lowest byte: 0x16 | 0x16 << 8 | 0x12 << 16
    // | 0x1A << 24 = 0x1A121616.
    Assert.Equal(0x1A121616, status);
    Assert.True(AutoReplyPrint.CP_RTSTATUS_COVERUP(status));
    Assert.True(AutoReplyPrint.CP_RTSTATUS_PAPER_NEAREND(status));
    Assert.False(AutoReplyPrint.CP_RTSTATUS_NOPAPER(status));
    Assert.False(AutoReplyPrint.CP_RTSTATUS_DRAWER_OPENED(status));
    Assert.Equal(1, AutoReplyPrint.CP_Pos_QueryPrintResult(h, 1000));
  }

  [Fact]
  public void QueriesThatGetNoAnswerFailAfterTheirTimeout()
  {
    using var printer = new LoopbackPrinter();
    var watch = Stopwatch.StartNew();
    // Without an answer, the status query gives 0 and the print-result query gives -1.
    Assert.Equal(0, AutoReplyPrint.CP_Pos_QueryRTStatus(printer.Handle, 300));
    Assert.Equal(-1, AutoReplyPrint.CP_Pos_QueryPrintResult(printer.Handle, 300));
    // A total of at least 550 ms for two 300 ms timeouts shows that each query waits out its own
    // timeout.
    Assert.True(watch.ElapsedMilliseconds >= 550);
  }
}
}
