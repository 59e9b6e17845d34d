/*
 * Checks the byte sequences that page-mode and black-mark calls send to a loopback printer, in
 * call order, including how positions and sizes are packed into bytes.
 */
using System;
using Xunit;

namespace autoreplyprint.cs.Tests
{

public class PageTests
{
  [Fact]
  public void APageArrivesAsItsCommandsInOrder()
  {
    using var printer = new LoopbackPrinter();
    UIntPtr h = printer.Handle;
    AutoReplyPrint.CP_Page_SelectPageModeEx(h, 200, 200, 0, 0, 384, 400);
    AutoReplyPrint.CP_Page_SetPageArea(h, 10, 20, 300, 200);
    AutoReplyPrint.CP_Page_SetPageDrawDirection(h, AutoReplyPrint.CP_Page_DrawDirection_TopToBottom);
    AutoReplyPrint.CP_Page_DrawText(h, 16, 32, "Hi");
    AutoReplyPrint.CP_Page_DrawTextInGBK(h, AutoReplyPrint.CP_Page_DrawAlignment_HCenter, 64, "中");
    AutoReplyPrint.CP_Page_DrawBox(h, 0, 0, 100, 50, 2, 1);
    AutoReplyPrint.CP_Page_PrintPage(h);
    AutoReplyPrint.CP_Page_ExitPageMode(h);
    // Sizes and positions go out as two bytes, low byte first: 384 is 0x0180, sent as 0x80 1; 400
    // is sent as 0x90 1; 300 as 0x2C 1. Text drawn at a point sends its x and then its y before
    // the text, while the aligned GBK text sends an alignment command in place of x.
    printer.Expect(0x1D, 'P', 200, 200, 0x1B, 'L', 0x1B, 'W', 0, 0, 0, 0, 0x80, 1, 0x90, 1,
      0x1B, 'W', 10, 0, 20, 0, 0x2C, 1, 200, 0,
      0x1B, 'T', 3,
      0x1B, '$', 16, 0, 0x1D, '$', 32, 0, "Hi",
      0x1B, 'a', 1, 0x1D, '$', 64, 0, 0xD6, 0xD0,
      "\u001fBOX 0 0 100 50 2 1\n",
      0x1B, 0x0C, 0x1B, 'S');
  }

  [Fact]
  public void TheBlackMarkSequenceArrivesAsItsCommands()
  {
    using var printer = new LoopbackPrinter();
    UIntPtr h = printer.Handle;
    AutoReplyPrint.CP_BlackMark_EnableBlackMarkMode(h);
    AutoReplyPrint.CP_BlackMark_SetBlackMarkPaperPrintPosition(h, 40);
    AutoReplyPrint.CP_BlackMark_SetBlackMarkPaperCutPosition(h, -8);
    AutoReplyPrint.CP_BlackMark_FindNextBlackMark(h);
    AutoReplyPrint.CP_BlackMark_FullCutBlackMarkPaper(h);
    // The cut position -8 arrives as a sign byte of 1 followed by 8 0, while the positive print
    // position 40 has a 0 in that place.
    printer.Expect("\u001fBLACKMARK 1\n", 0x1D, '(', 'F', 4, 0, 1, 0, 40, 0, 0x1D, '(', 'F', 4, 0, 2, 1, 8, 0,
      0x1D, 0x0C, 0x1D, 'V', 65, 0);
  }
}
}
