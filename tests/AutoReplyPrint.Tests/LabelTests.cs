/*
 * Checks that label calls reach a loopback printer as their commands, in call order: a whole page
 * of text, barcode, QR code, line and box between its begin and print commands, and then the four
 * paper-positioning calls.
 */
using System;
using Xunit;

namespace autoreplyprint.cs.Tests
{

public class LabelTests
{
  [Fact]
  public void ALabelPageArrivesAsItsCommandsInOrder()
  {
    using var printer = new LoopbackPrinter();
    UIntPtr h = printer.Handle;
    // The three style flags are combined into one int, which the text command carries as the
    // single decimal 529.
    int style = AutoReplyPrint.CP_LABEL_TEXT_STYLE_BOLD | AutoReplyPrint.CP_LABEL_TEXT_STYLE_ROTATION_90 | AutoReplyPrint.CP_LABEL_TEXT_STYLE_WIDTH_ENLARGEMENT(2);
    AutoReplyPrint.CP_Label_PageBegin(h, 0, 0, 384, 240, AutoReplyPrint.CP_Label_Rotation_0);
    AutoReplyPrint.CP_Label_DrawTextInGBK(h, 10, 20, 24, style, "中文");
    AutoReplyPrint.CP_Label_DrawBarcode(h, 10, 60, AutoReplyPrint.CP_Label_BarcodeType_CODE128, AutoReplyPrint.CP_Label_BarcodeTextPrintPosition_BelowBarcode, 48, 2, AutoReplyPrint.CP_Label_Rotation_0, "A1");
    AutoReplyPrint.CP_Label_DrawQRCodeInBytes(h, 200, 60, 0, AutoReplyPrint.CP_QRCodeECC_M, 4, AutoReplyPrint.CP_Label_Rotation_90, new byte[] { 1, 0, 2 }, 3);
    AutoReplyPrint.CP_Label_DrawLine(h, 0, 120, 383, 120, 2, AutoReplyPrint.CP_Label_Color_Black);
    AutoReplyPrint.CP_Label_DrawBox(h, 0, 0, 384, 240, 3, AutoReplyPrint.CP_Label_Color_Black);
    AutoReplyPrint.CP_Label_PagePrint(h, 2);
    // Text and data follow their command lines as raw bytes, counted by the line's last number: 4
    // GBK bytes for the two characters, 2 for "A1", and 3 for the QR bytes, whose zero byte is
    // sent like any other.
    printer.Expect("\u001fLABEL.BEGIN 0 0 384 240 0\n",
      "\u001fLABEL.TEXT 10 20 24 529 4\n", 0xD6, 0xD0, 0xCE, 0xC4,
      "\u001fLABEL.BARCODE 10 60 8 2 48 2 0 2\nA1",
      "\u001fLABEL.QRCODE 200 60 0 2 4 1 3\n", 1, 0, 2,
      "\u001fLABEL.LINE 0 120 383 120 2 1\n",
      "\u001fLABEL.BOX 0 0 384 240 3 1\n",
      "\u001fLABEL.PRINT 2\n");
  }

  [Fact]
  public void LabelPaperCallsSendTheirCommands()
  {
    using var printer = new LoopbackPrinter();
    UIntPtr h = printer.Handle;
    AutoReplyPrint.CP_Label_CalibrateLabel(h);
    AutoReplyPrint.CP_Label_FeedLabel(h);
    AutoReplyPrint.CP_Label_BackPaperToPrintPosition(h);
    AutoReplyPrint.CP_Label_FeedPaperToTearPosition(h);
    // These four calls take no arguments, so their commands arrive back to back as text lines.
    printer.Expect("\u001fLABEL.CALIBRATE\n\u001fLABEL.FEED\n\u001fLABEL.BACK\n\u001fLABEL.TEAR\n");
  }
}
}
