/*
 * Checks the protocol calls against a loopback printer: battery and serial-number queries, with
 * and without an answer, and settings that arrive as text commands.
 */
using System;
using Xunit;

namespace autoreplyprint.cs.Tests
{

public class ProtoTests
{
  [Fact]
  public void QueriesReturnWhatThePrinterAnswered()
  {
    using var printer = new LoopbackPrinter();
    printer.Answer("\u001fBATTERY?\n", "\u001fBATTERY 87\n");
    printer.Answer(new byte[] { 0x1D, 0x49, 68 }, "_SN0001\0");
    Assert.Equal(87, AutoReplyPrint.CP_Proto_QueryBatteryLevel(printer.Handle, 1000));
    // The serial number is taken from its reply the same way the firmware version is, without the
    // leading underscore and the trailing zero byte.
    Assert.Equal("SN0001", AutoReplyPrint.CP_Proto_QuerySerialNumber(printer.Handle, 1000));
  }

  [Fact]
  public void QueriesWithoutAnAnswerGiveMinusOneAndNull()
  {
    using var printer = new LoopbackPrinter();
    Assert.Equal(-1, AutoReplyPrint.CP_Proto_QueryBatteryLevel(printer.Handle, 200));
    // With no answer within 200 ms, the battery level is -1 and the serial number is null.
    Assert.Null(AutoReplyPrint.CP_Proto_QuerySerialNumber(printer.Handle, 200));
  }

  [Fact]
  public void SetCallsReachThePrinterWithTheirValues()
  {
    using var printer = new LoopbackPrinter();
    UIntPtr h = printer.Handle;
    Assert.Equal(0, AutoReplyPrint.CP_Proto_SetSystemNameAndSerialNumber(h, "POS1", "SN0001"));
    Assert.Equal(0, AutoReplyPrint.CP_Proto_SetBluetoothNameAndPassword(h, "BT", "1234"));
    Assert.Equal(0, AutoReplyPrint.CP_Proto_SetPTPBasicParameters(h, 115200, 0, 3, 0, 1, 60, 600, 500, 400));
    Assert.Equal(0, AutoReplyPrint.CP_Settings_Hardware_SetPrintSpeed(h, 5));
    // The two-string commands carry each string's length, 4 and 6 or 2 and 4, and then both
    // strings back to back.
    printer.Expect("\u001fSYSTEM 4 6\nPOS1SN0001", "\u001fBLUETOOTH 2 4\nBT1234",
      "\u001fPTP 115200 0 3 0 1 60 600 500 400\n", "\u001fHWSPEED 5\n");
  }
}
}
