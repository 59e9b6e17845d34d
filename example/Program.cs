// Prints a short receipt on the port named on the command line, then asks the printer's real-time
// status and closes the port. The port is host:port for a network printer, a serial port's path
// (a name holding "tty"), or the path of a USB or parallel port or of a plain file.
using System;
using autoreplyprint.cs;

namespace autoreplyprint.cs.Example
{

public static class Program
{
  public static int Main(string[] args)
  {
    if (args.Length != 1)
    {
      Console.Error.WriteLine("usage: Example <host:port | port path>");
      return 2;
    }
    string name = args[0];
    // The split uses the last colon, and only when it is past the first character, so a name with
    // no colon or with a leading colon is treated as a port path.
    int colon = name.LastIndexOf(':');
    UIntPtr h;
    if (colon > 0)
    {
      // The text after the colon must parse as a number from 0 to 65535, or ushort.Parse throws;
      // the connect waits up to 3000 ms, and auto-reply mode is 0.
      h = AutoReplyPrint.CP_Port_OpenTcp(null, name.Substring(0, colon), ushort.Parse(name.Substring(colon + 1)), 3000, 0);
    }
    else if (name.Contains("tty"))
    {
      // Serial ports are opened at 115200 baud, 8 data bits, no parity, one stop bit and no flow
      // control.
      h = AutoReplyPrint.CP_Port_OpenCom(name, 115200, AutoReplyPrint.CP_ComDataBits_8, AutoReplyPrint.CP_ComParity_NoParity, AutoReplyPrint.CP_ComStopBits_One, AutoReplyPrint.CP_ComFlowControl_None, 0);
    }
    else
    {
      // Any other name goes through the USB open, a parallel port or a plain file included.
      h = AutoReplyPrint.CP_Port_OpenUsb(name, 0);
    }
    // A zero handle is the only sign of a failed open and exits with 1, while a wrong argument
    // count exits with 2.
    if (h == UIntPtr.Zero)
    {
      Console.Error.WriteLine("Cannot open " + name + ".");
      return 1;
    }

    // The && chain stops at the first call that does not return 0, so after a failure nothing
    // further is sent and sent is false; bold is on only for the title line, and left alignment is
    // restored before the items.
    bool sent = AutoReplyPrint.CP_Pos_ResetPrinter(h) == 0
      && AutoReplyPrint.CP_Pos_SetAlignment(h, AutoReplyPrint.CP_Pos_Alignment_HCenter) == 0
      && AutoReplyPrint.CP_Pos_SetTextBold(h, 1) == 0
      && AutoReplyPrint.CP_Pos_PrintText(h, "CORNER CAFE\n") == 0
      && AutoReplyPrint.CP_Pos_SetTextBold(h, 0) == 0
      && AutoReplyPrint.CP_Pos_SetAlignment(h, AutoReplyPrint.CP_Pos_Alignment_Left) == 0
      && AutoReplyPrint.CP_Pos_PrintText(h, "Coffee                2.50\n") == 0
      && AutoReplyPrint.CP_Pos_PrintText(h, "Croissant             1.80\n") == 0
      && AutoReplyPrint.CP_Pos_PrintText(h, "Total                 4.30\n") == 0
      && AutoReplyPrint.CP_Pos_PrintBarcode_Code128Auto(h, "20261214001") == 0
      && AutoReplyPrint.CP_Pos_PrintQRCodeUseEpsonCmd(h, 4, AutoReplyPrint.CP_QRCodeECC_M, "receipt 20261214001") == 0
      && AutoReplyPrint.CP_Pos_FeedLine(h, 3) == 0
      && AutoReplyPrint.CP_Pos_FullCutPaper(h) == 0;
    Console.WriteLine(sent ? "Receipt sent." : "The receipt could not be sent whole.");

    // The query runs even if the receipt failed; it waits up to 2000 ms and gives 0 when the
    // printer does not answer.
    int status = AutoReplyPrint.CP_Pos_QueryRTStatus(h, 2000);
    if (status == 0)
    {
      Console.WriteLine("The printer did not answer the status query.");
    }
    else
    {
      // X8 prints the status as eight hex digits, and each flag is read from that same value.
      Console.WriteLine("Status 0x" + status.ToString("X8") + ":"
        + " offline " + AutoReplyPrint.CP_RTSTATUS_OFFLINE(status)
        + ", cover up " + AutoReplyPrint.CP_RTSTATUS_COVERUP(status)
        + ", no paper " + AutoReplyPrint.CP_RTSTATUS_NOPAPER(status)
        + ", paper near end " + AutoReplyPrint.CP_RTSTATUS_PAPER_NEAREND(status)
        + ", error " + AutoReplyPrint.CP_RTSTATUS_ERROR_OCCURED(status)
        + ", cutter error " + AutoReplyPrint.CP_RTSTATUS_CUTTER_ERROR(status)
        + ", drawer opened " + AutoReplyPrint.CP_RTSTATUS_DRAWER_OPENED(status));
    }
    // The port is closed on both paths after a successful open, and the exit code is 0 only when
    // every command returned 0.
    AutoReplyPrint.CP_Port_Close(h);
    return sent ? 0 : 1;
  }
}
}
