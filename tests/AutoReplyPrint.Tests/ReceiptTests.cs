/*
 * Checks what receipt-mode calls send to a loopback printer: text in each named encoding, barcodes
 * and QR codes, raster images and lines built from pixels, paper and device commands, and
 * formatting commands with their arguments. It also checks the -1 given for a closed or zero
 * handle.
 */
using System;
using Xunit;

namespace autoreplyprint.cs.Tests
{

public class ReceiptTests
{
  [Fact]
  public void TextIsSentInTheEncodingThatItsCallNames()
  {
    using var printer = new LoopbackPrinter();
    UIntPtr h = printer.Handle;
    Assert.Equal(0, AutoReplyPrint.CP_Pos_PrintText(h, "Hi\n"));
    Assert.Equal(0, AutoReplyPrint.CP_Pos_PrintTextInGBK(h, "中文"));
    Assert.Equal(0, AutoReplyPrint.CP_Pos_PrintTextInUTF8(h, "é"));
    Assert.Equal(0, AutoReplyPrint.CP_Pos_PrintTextInBIG5(h, "中"));
    Assert.Equal(0, AutoReplyPrint.CP_Pos_PrintTextInShiftJIS(h, "日本"));
    Assert.Equal(0, AutoReplyPrint.CP_Pos_PrintTextInEUCKR(h, "한"));
    // Each call sends only its text's bytes in its encoding, with no command before them, so the
    // six calls arrive as one run.
    printer.Expect("Hi\n", 0xD6, 0xD0, 0xCE, 0xC4, 0xC3, 0xA9, 0xA4, 0xA4, 0x93, 0xFA, 0x96, 0x7B, 0xC7, 0xD1);
    // The Korean character gives a nonzero result through the BIG5 call.
    Assert.NotEqual(0, AutoReplyPrint.CP_Pos_PrintTextInBIG5(h, "한"));
  }

  [Fact]
  public void BarcodesAndTwoDimensionalCodesAreSentAsTheirCommands()
  {
    using var printer = new LoopbackPrinter();
    UIntPtr h = printer.Handle;
    AutoReplyPrint.CP_Pos_PrintBarcode(h, AutoReplyPrint.CP_Pos_BarcodeType_EAN13, "400638133393");
    // The count 12 is the length of the digit string.
    printer.Expect(0x1D, 'k', 67, 12, "400638133393");
    AutoReplyPrint.CP_Pos_PrintBarcode_Code128Auto(h, "1234");
    AutoReplyPrint.CP_Pos_PrintBarcode_Code128Auto(h, "AB1");
    // Auto mode sends all-digit data in code set C, two digits to a byte: 1234 goes as 12 and 34,
    // 4 bytes with "{C". Other data goes in code set B as its characters, 5 bytes for "{BAB1".
    printer.Expect(0x1D, 'k', 73, 4, "{C", 12, 34, 0x1D, 'k', 73, 5, "{BAB1");
    AutoReplyPrint.CP_Pos_PrintQRCodeUseEpsonCmd(h, 4, AutoReplyPrint.CP_QRCodeECC_M, "hi");
    // Each function block starts with its byte count, low byte first; the module size 4 is in the
    // second block, and the store block's 5 is 3 plus the two bytes of "hi".
    printer.Expect("\u001d(k", 4, 0, 49, 65, 50, 0, "\u001d(k", 3, 0, 49, 67, 4, "\u001d(k", 3, 0, 49, 69, 49,
      "\u001d(k", 5, 0, 49, 80, 48, "hi", "\u001d(k", 3, 0, 49, 81, 48);
    AutoReplyPrint.CP_Pos_PrintQRCodeUseImageCmd(h, "hi", 1, 2, AutoReplyPrint.CP_QRCodeECC_L, AutoReplyPrint.CP_ImageCompressionMethod_Level2);
    // Version 1 is 21 modules, 42 dots at 2 dots a module: 6 bytes a row, 42 rows. The top row
    // starts with a finder pattern, 7 black modules and a white one.
    printer.Expect(0x1D, 'v', '0', 0, 6, 0, 42, 0, 0xFF, 0xFC);
  }

  [Fact]
  public void ImagesAndLinesAreMadeBlackAndWhiteRasters()
  {
    using var printer = new LoopbackPrinter();
    UIntPtr h = printer.Handle;
    byte[] gray = { 100, 100, 100, 100 };
    AutoReplyPrint.CP_Pos_PrintRasterImageFromPixels(h, gray, 4, 4, 1, 4, AutoReplyPrint.CP_ImagePixelsFormat_GRAY8, AutoReplyPrint.CP_ImageBinarizationMethod_Thresholding, 0);
    // Four gray pixels of 100 in one row make a raster 1 byte wide and 1 row high; thresholding
    // turns all four black, which sets the top four bits, 0xF0.
    printer.Expect(0x1D, 'v', '0', 0, 1, 0, 1, 0, 0xF0);
    AutoReplyPrint.CP_Pos_PrintRasterImageFromPixels(h, gray, 4, 4, 1, 4, AutoReplyPrint.CP_ImagePixelsFormat_GRAY8, AutoReplyPrint.CP_ImageBinarizationMethod_ErrorDiffusion, 0);
    // Error diffusion carries each pixel's error forward, so the same row comes out as 0xB0, with
    // the second pixel white.
    printer.Expect(0x1D, 'v', '0', 0, 1, 0, 1, 0, 0xB0);
    byte[] bgra = { 0, 0, 0, 255, 255, 255, 255, 255, 9, 9, 0, 0, 0, 0, 255, 0, 0, 255, 9, 9 };
    // The stride of 10 skips each row's two trailing 9s. Row 1 is opaque black then white, 0x80;
    // row 2 starts with a fully transparent pixel, which prints white, then opaque blue, which
    // prints black, 0x40.
    AutoReplyPrint.CP_Pos_PrintRasterImageFromPixels(h, bgra, bgra.Length, 2, 2, 10, AutoReplyPrint.CP_ImagePixelsFormat_BYTEORDERED_BGRA32, AutoReplyPrint.CP_ImageBinarizationMethod_Thresholding, 0);
    printer.Expect(0x1D, 'v', '0', 0, 1, 0, 2, 0, 0x80, 0x40);
    byte[] pgm = LoopbackPrinter.Bytes("P5\n2 1\n255\n", 0, 255);
    // The 2 by 1 image, one black and one white pixel, is scaled to 4 by 2 dots, so the black half
    // covers the first two dots of each row, 0xC0.
    AutoReplyPrint.CP_Pos_PrintRasterImageFromData(h, 4, 2, pgm, pgm.Length, AutoReplyPrint.CP_ImageBinarizationMethod_Dithering, 0);
    printer.Expect(0x1D, 'v', '0', 0, 1, 0, 2, 0, 0xC0, 0xC0);
    // A missing file gives a nonzero result.
    Assert.NotEqual(0, AutoReplyPrint.CP_Pos_PrintRasterImageFromFile(h, 8, 8, "/nonexistent.png", 0, 0));
    AutoReplyPrint.CP_Pos_PrintHorizontalLineSpecifyThickness(h, 2, 9, 2);
    // A line from dot 2 to dot 9 that is 2 rows thick needs 2 bytes a row: 0x3F sets dots 2 to 7,
    // and 0xC0 sets dots 8 and 9.
    printer.Expect(0x1D, 'v', '0', 0, 2, 0, 2, 0, 0x3F, 0xC0, 0x3F, 0xC0);
    AutoReplyPrint.CP_Pos_PrintMultipleHorizontalLinesAtOneRow(h, 2, new[] { 0, 12 }, new[] { 3, 15 });
    // Two spans, dots 0 to 3 and dots 12 to 15, share one row of 2 bytes: 0xF0 and 0x0F.
    printer.Expect(0x1D, 'v', '0', 0, 2, 0, 1, 0, 0xF0, 0x0F);
  }

  [Fact]
  public void PaperAndDeviceCallsSendTheirCommands()
  {
    using var printer = new LoopbackPrinter();
    UIntPtr h = printer.Handle;
    AutoReplyPrint.CP_Pos_FeedLine(h, 3);
    AutoReplyPrint.CP_Pos_FeedDot(h, 300);
    AutoReplyPrint.CP_Pos_HalfCutPaper(h);
    AutoReplyPrint.CP_Pos_FullCutPaper(h);
    AutoReplyPrint.CP_Pos_FeedAndHalfCutPaper(h);
    AutoReplyPrint.CP_Pos_KickOutDrawer(h, 0, 50, 100);
    AutoReplyPrint.CP_Pos_Beep(h, 2, 100);
    AutoReplyPrint.CP_Pos_PrintSelfTestPage(h);
    AutoReplyPrint.CP_Pos_ResetPrinter(h);
    // The 300-dot feed is split into 255 and then 45, since each feed count fits in one byte.
    printer.Expect(0x1B, 'd', 3, 0x1B, 'J', 255, 0x1B, 'J', 45, 0x1D, 'V', 1, 0x1D, 'V', 0, 0x1D, 'V', 66, 0,
      0x1B, 'p', 0, 50, 100, "\u001fBEEP 2 100\n", 0x1D, '(', 'A', 2, 0, 0, 2, 0x1B, '@');
  }

  [Fact]
  public void FormattingCallsSendTheirCommandsWithTheirArguments()
  {
    using var printer = new LoopbackPrinter();
    UIntPtr h = printer.Handle;
    AutoReplyPrint.CP_Pos_SetAlignment(h, AutoReplyPrint.CP_Pos_Alignment_HCenter);
    AutoReplyPrint.CP_Pos_SetTextScale(h, 1, 2);
    AutoReplyPrint.CP_Pos_SetPrintAreaWidth(h, 576);
    AutoReplyPrint.CP_Pos_SetHorizontalRelativePrintPosition(h, -2);
    AutoReplyPrint.CP_Pos_SetTextBold(h, 1);
    AutoReplyPrint.CP_Pos_SetMultiByteEncoding(h, AutoReplyPrint.CP_MultiByteEncoding_UTF8);
    AutoReplyPrint.CP_Pos_SetBarcodeReadableTextPosition(h, AutoReplyPrint.CP_Pos_BarcodeTextPrintPosition_BelowBarcode);
    AutoReplyPrint.CP_Pos_SetPrintSpeed(h, 3);
    AutoReplyPrint.CP_Pos_SetPrintDensity(h, 7);
    // Scale 1 by 2 goes out as one byte with the width in the high nibble, 0x12. The width 576 is
    // 0x0240, sent low byte first, and the relative position -2 goes out as the 16-bit two's
    // complement 0xFFFE, also low byte first.
    printer.Expect(0x1B, 'a', 1, 0x1D, '!', 0x12, 0x1D, 'W', 0x40, 0x02, 0x1B, '\\', 0xFE, 0xFF, 0x1B, 'E', 1,
      "\u001fENCODING 1\n", 0x1D, 'H', 2, 0x1D, '(', 'K', 2, 0, 50, 3, 0x1D, '(', 'K', 2, 0, 49, 7);
  }

  [Fact]
  public void ACallOnAClosedHandleGivesTheErrorValue()
  {
    UIntPtr h;
    using (var printer = new LoopbackPrinter())
    {
      h = printer.Handle;
    }
    // After the port is closed, and also for a zero handle, calls give -1 and send nothing.
    Assert.Equal(-1, AutoReplyPrint.CP_Pos_FeedLine(h, 1));
    Assert.Equal(-1, AutoReplyPrint.CP_Pos_PrintTextInGBK(h, "中"));
    Assert.Equal(-1, AutoReplyPrint.CP_Pos_FeedLine(UIntPtr.Zero, 1));
  }
}
}
