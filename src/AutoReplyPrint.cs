using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Text;
namespace autoreplyprint.cs
{

public class AutoReplyPrint
{
  public const int CP_ComDataBits_4 = 4;
  public const int CP_ComDataBits_5 = 5;
  public const int CP_ComDataBits_6 = 6;
  public const int CP_ComDataBits_7 = 7;
  public const int CP_ComDataBits_8 = 8;
  public const int CP_ComParity_NoParity = 0;
  public const int CP_ComParity_OddParity = 1;
  public const int CP_ComParity_EvenParity = 2;
  public const int CP_ComParity_MarkParity = 3;
  public const int CP_ComParity_SpaceParity = 4;
  public const int CP_ComStopBits_One = 0;
  public const int CP_ComStopBits_OnePointFive = 1;
  public const int CP_ComStopBits_Two = 2;
  public const int CP_ComFlowControl_None = 0;
  public const int CP_ComFlowControl_XonXoff = 1;
  public const int CP_ComFlowControl_RtsCts = 2;
  public const int CP_ComFlowControl_DtrDsr = 3;
  public const int CP_CharacterSet_USA = 0;
  public const int CP_CharacterSet_FRANCE = 1;
  public const int CP_CharacterSet_GERMANY = 2;
  public const int CP_CharacterSet_UK = 3;
  public const int CP_CharacterSet_DENMARK_I = 4;
  public const int CP_CharacterSet_SWEDEN = 5;
  public const int CP_CharacterSet_ITALY = 6;
  public const int CP_CharacterSet_SPAIN_I = 7;
  public const int CP_CharacterSet_JAPAN = 8;
  public const int CP_CharacterSet_NORWAY = 9;
  public const int CP_CharacterSet_DENMARK_II = 10;
  public const int CP_CharacterSet_SPAIN_II = 11;
  public const int CP_CharacterSet_LATIN = 12;
  public const int CP_CharacterSet_KOREA = 13;
  public const int CP_CharacterSet_SLOVENIA = 14;
  public const int CP_CharacterSet_CHINA = 15;
  public const int CP_CharacterCodepage_CP437 = 0;
  public const int CP_CharacterCodepage_KATAKANA = 1;
  public const int CP_CharacterCodepage_CP850 = 2;
  public const int CP_CharacterCodepage_CP860 = 3;
  public const int CP_CharacterCodepage_CP863 = 4;
  public const int CP_CharacterCodepage_CP865 = 5;
  public const int CP_CharacterCodepage_WCP1251 = 6;
  public const int CP_CharacterCodepage_CP866 = 7;
  public const int CP_CharacterCodepage_MIK = 8;
  public const int CP_CharacterCodepage_CP755 = 9;
  public const int CP_CharacterCodepage_IRAN = 10;
  public const int CP_CharacterCodepage_CP862 = 15;
  public const int CP_CharacterCodepage_WCP1252 = 16;
  public const int CP_CharacterCodepage_WCP1253 = 17;
  public const int CP_CharacterCodepage_CP852 = 18;
  public const int CP_CharacterCodepage_CP858 = 19;
  public const int CP_CharacterCodepage_IRAN_II = 20;
  public const int CP_CharacterCodepage_LATVIAN = 21;
  public const int CP_CharacterCodepage_CP864 = 22;
  public const int CP_CharacterCodepage_ISO_8859_1 = 23;
  public const int CP_CharacterCodepage_CP737 = 24;
  public const int CP_CharacterCodepage_WCP1257 = 25;
  public const int CP_CharacterCodepage_THAI = 26;
  public const int CP_CharacterCodepage_CP720 = 27;
  public const int CP_CharacterCodepage_CP855 = 28;
  public const int CP_CharacterCodepage_CP857 = 29;
  public const int CP_CharacterCodepage_WCP1250 = 30;
  public const int CP_CharacterCodepage_CP775 = 31;
  public const int CP_CharacterCodepage_WCP1254 = 32;
  public const int CP_CharacterCodepage_WCP1255 = 33;
  public const int CP_CharacterCodepage_WCP1256 = 34;
  public const int CP_CharacterCodepage_WCP1258 = 35;
  public const int CP_CharacterCodepage_ISO_8859_2 = 36;
  public const int CP_CharacterCodepage_ISO_8859_3 = 37;
  public const int CP_CharacterCodepage_ISO_8859_4 = 38;
  public const int CP_CharacterCodepage_ISO_8859_5 = 39;
  public const int CP_CharacterCodepage_ISO_8859_6 = 40;
  public const int CP_CharacterCodepage_ISO_8859_7 = 41;
  public const int CP_CharacterCodepage_ISO_8859_8 = 42;
  public const int CP_CharacterCodepage_ISO_8859_9 = 43;
  public const int CP_CharacterCodepage_ISO_8859_15 = 44;
  public const int CP_CharacterCodepage_THAI_2 = 45;
  public const int CP_CharacterCodepage_CP856 = 46;
  public const int CP_CharacterCodepage_CP874 = 47;
  public const int CP_CharacterCodepage_TCVN3 = 48;
  public const int CP_MultiByteEncoding_GBK = 0;
  public const int CP_MultiByteEncoding_UTF8 = 1;
  public const int CP_MultiByteEncoding_BIG5 = 3;
  public const int CP_MultiByteEncoding_ShiftJIS = 4;
  public const int CP_MultiByteEncoding_EUCKR = 5;
  public const int CP_ImageBinarizationMethod_Dithering = 0;
  public const int CP_ImageBinarizationMethod_Thresholding = 1;
  public const int CP_ImageBinarizationMethod_ErrorDiffusion = 2;
  public const int CP_ImageCompressionMethod_None = 0;
  public const int CP_ImageCompressionMethod_Level1 = 1;
  public const int CP_ImageCompressionMethod_Level2 = 2;
  public const int CP_ImagePixelsFormat_MONO = 1;
  public const int CP_ImagePixelsFormat_MONOLSB = 2;
  public const int CP_ImagePixelsFormat_GRAY8 = 3;
  public const int CP_ImagePixelsFormat_BYTEORDERED_RGB24 = 4;
  public const int CP_ImagePixelsFormat_BYTEORDERED_BGR24 = 5;
  public const int CP_ImagePixelsFormat_BYTEORDERED_ARGB32 = 6;
  public const int CP_ImagePixelsFormat_BYTEORDERED_RGBA32 = 7;
  public const int CP_ImagePixelsFormat_BYTEORDERED_ABGR32 = 8;
  public const int CP_ImagePixelsFormat_BYTEORDERED_BGRA32 = 9;
  public const int CP_QRCodeECC_L = 1;
  public const int CP_QRCodeECC_M = 2;
  public const int CP_QRCodeECC_Q = 3;
  public const int CP_QRCodeECC_H = 4;
  public const int CP_Pos_Alignment_Left = 0;
  public const int CP_Pos_Alignment_HCenter = 1;
  public const int CP_Pos_Alignment_Right = 2;
  public const int CP_Pos_BarcodeType_UPCA = 65;
  public const int CP_Pos_BarcodeType_UPCE = 66;
  public const int CP_Pos_BarcodeType_EAN13 = 67;
  public const int CP_Pos_BarcodeType_EAN8 = 68;
  public const int CP_Pos_BarcodeType_CODE39 = 69;
  public const int CP_Pos_BarcodeType_ITF = 70;
  public const int CP_Pos_BarcodeType_CODEBAR = 71;
  public const int CP_Pos_BarcodeType_CODE93 = 72;
  public const int CP_Pos_BarcodeType_CODE128 = 73;
  public const int CP_Pos_BarcodeTextPrintPosition_None = 0;
  public const int CP_Pos_BarcodeTextPrintPosition_AboveBarcode = 1;
  public const int CP_Pos_BarcodeTextPrintPosition_BelowBarcode = 2;
  public const int CP_Pos_BarcodeTextPrintPosition_AboveAndBelowBarcode = 3;
  public const int CP_Page_DrawDirection_LeftToRight = 0;
  public const int CP_Page_DrawDirection_BottomToTop = 1;
  public const int CP_Page_DrawDirection_RightToLeft = 2;
  public const int CP_Page_DrawDirection_TopToBottom = 3;
  public const int CP_Page_DrawAlignment_Left = -1;
  public const int CP_Page_DrawAlignment_HCenter = -2;
  public const int CP_Page_DrawAlignment_Right = -3;
  public const int CP_Page_DrawAlignment_Top = -1;
  public const int CP_Page_DrawAlignment_VCenter = -2;
  public const int CP_Page_DrawAlignment_Bottom = -3;
  public const int CP_Label_BarcodeType_UPCA = 0;
  public const int CP_Label_BarcodeType_UPCE = 1;
  public const int CP_Label_BarcodeType_EAN13 = 2;
  public const int CP_Label_BarcodeType_EAN8 = 3;
  public const int CP_Label_BarcodeType_CODE39 = 4;
  public const int CP_Label_BarcodeType_ITF = 5;
  public const int CP_Label_BarcodeType_CODEBAR = 6;
  public const int CP_Label_BarcodeType_CODE93 = 7;
  public const int CP_Label_BarcodeType_CODE128 = 8;
  public const int CP_Label_BarcodeType_CODE11 = 9;
  public const int CP_Label_BarcodeType_MSI = 10;
  public const int CP_Label_BarcodeType_128M = 11;
  public const int CP_Label_BarcodeType_EAN128 = 12;
  public const int CP_Label_BarcodeType_25C = 13;
  public const int CP_Label_BarcodeType_39C = 14;
  public const int CP_Label_BarcodeType_39 = 15;
  public const int CP_Label_BarcodeType_EAN13PLUS2 = 16;
  public const int CP_Label_BarcodeType_EAN13PLUS5 = 17;
  public const int CP_Label_BarcodeType_EAN8PLUS2 = 18;
  public const int CP_Label_BarcodeType_EAN8PLUS5 = 19;
  public const int CP_Label_BarcodeType_POST = 20;
  public const int CP_Label_BarcodeType_UPCAPLUS2 = 21;
  public const int CP_Label_BarcodeType_UPCAPLUS5 = 22;
  public const int CP_Label_BarcodeType_UPCEPLUS2 = 23;
  public const int CP_Label_BarcodeType_UPCEPLUS5 = 24;
  public const int CP_Label_BarcodeType_CPOST = 25;
  public const int CP_Label_BarcodeType_MSIC = 26;
  public const int CP_Label_BarcodeType_PLESSEY = 27;
  public const int CP_Label_BarcodeType_ITF14 = 28;
  public const int CP_Label_BarcodeType_EAN14 = 29;
  public const int CP_Label_BarcodeTextPrintPosition_None = 0;
  public const int CP_Label_BarcodeTextPrintPosition_AboveBarcode = 1;
  public const int CP_Label_BarcodeTextPrintPosition_BelowBarcode = 2;
  public const int CP_Label_BarcodeTextPrintPosition_AboveAndBelowBarcode = 3;
  public const int CP_Label_Rotation_0 = 0;
  public const int CP_Label_Rotation_90 = 1;
  public const int CP_Label_Rotation_180 = 2;
  public const int CP_Label_Rotation_270 = 3;
  public const int CP_Label_Color_White = 0;
  public const int CP_Label_Color_Black = 1;
  public const int CP_LABEL_TEXT_STYLE_BOLD = 1;
  public const int CP_LABEL_TEXT_STYLE_UNDERLINE = 2;
  public const int CP_LABEL_TEXT_STYLE_HIGHLIGHT = 4;
  public const int CP_LABEL_TEXT_STYLE_STRIKETHROUGH = 8;
  public const int CP_LABEL_TEXT_STYLE_ROTATION_0 = 0;
  public const int CP_LABEL_TEXT_STYLE_ROTATION_90 = 16;
  public const int CP_LABEL_TEXT_STYLE_ROTATION_180 = 32;
  public const int CP_LABEL_TEXT_STYLE_ROTATION_270 = 48;

  /// <summary>
  /// Represents a callback method that is invoked when a network printer is discovered on
  /// a specified network interface.
  /// </summary>
  /// <remarks>Use this delegate to handle printer discovery events during network scans. The callback is
  /// typically invoked on a background thread; ensure thread safety within handler implementations. The private_data
  /// parameter allows passing caller-defined context between the discovery method and the callback.</remarks>
  /// <param name="local_ip">The IP address of the local network interface. Specify the network interface from which the discovery
  /// operation is initiated.</param>
  /// <param name="discovered_mac">The MAC address of the discovered network printer.</param>
  /// <param name="discovered_ip">The IP address of the discovered network printer.</param>
  /// <param name="discovered_name">The name of the discovered network printer.</param>
  /// <param name="private_data">A pointer to application-defined data that is passed to the callback when a printer is detected.</param>
  [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
  public delegate void CP_OnNetPrinterDiscovered(
    string local_ip,
    string discovered_mac,
    string discovered_ip,
    string discovered_name,
    UIntPtr private_data);

  /// <summary>
  /// Represents a callback method to be invoked when a port is closed.
  /// </summary>
  /// <remarks>Use this delegate to respond to port closure events by implementing a method with the  specified
  /// signature. The callback receives the handle of the closed port  and the specified private data, enabling custom
  /// handling of specific use cases. Ensure the implementation  is thread-safe if the delegate is invoked from multiple
  /// threads.</remarks>
  /// <param name="handle">The handle associated with the closed port. This typically represents the file descriptor or another unique
  /// identifier for the port.</param>
  /// <param name="private_data">A pointer to private data associated with the port closure event. This can be  used to pass additional
  /// context to the callback.</param>
  [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
  public delegate void CP_OnPortClosedEvent(UIntPtr handle, UIntPtr private_data);

  /// <summary>
  /// Represents a callback method that is invoked when data is received on a communication port.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="buffer">A pointer to the buffer containing the received data.</param>
  /// <param name="count">The number of bytes received in the buffer.</param>
  /// <param name="private_data">A pointer to private data that can be used by the callback for context or state information.</param>
  [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
  public delegate void CP_OnPortReceivedEvent(
    UIntPtr handle,
    IntPtr buffer,
    int count,
    UIntPtr private_data);

  /// <summary>
  /// Defines a callback method that is invoked when data is written to a communication port.
  /// </summary>
  /// <remarks>Use this delegate to handle data transmission events on a communication port. The callback is
  /// typically invoked after the write operation completes, allowing  applications to monitor or process the transmitted
  /// data. Ensure that the callback does not block or perform long-running operations,  as it may be invoked
  /// synchronously.</remarks>
  /// <param name="handle">The handle that identifies the communication port.</param>
  /// <param name="buffer">A pointer to the buffer containing the data that has been written.</param>
  /// <param name="count">The number of bytes written to the communication port.</param>
  /// <param name="private_data">Custom data associated with the callback.</param>
  [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
  public delegate void CP_OnPortWrittenEvent(
    UIntPtr handle,
    IntPtr buffer,
    int count,
    UIntPtr private_data);

  /// <summary>
  /// Represents a callback method that is invoked by the printer driver when printer status information is updated.
  /// </summary>
  /// <remarks>Use this delegate to handle status updates from a printer device. The printer driver
  /// invokes this method at regular intervals, allowing applications to monitor error and informational status bits
  /// reported by the printer. The timestamp parameter can be used to determine the elapsed time since the connection was
  /// established or since the device was powered on. This delegate is typically used with low-level printer APIs that
  /// require explicit callback registration</remarks>
  /// <param name="handle">A handle to the printer device associated with this status event.</param>
  /// <param name="printer_error_status">A bitmask representing error status conditions reported by the printer. Each bit indicates a specific error,
  /// such as hardware failure or disconnection.</param>
  /// <param name="printer_info_status">A bitmask representing informational status conditions reported by the printer. Each bit indicates a
  /// specific state, such as paper presence or online status.</param>
  /// <param name="private_data">A pointer to application-defined data that was specified when the callback was registered. This value is passed
  /// unchanged to the delegate instance.</param>
  [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
  public delegate void CP_OnPrinterStatusEvent(
    UIntPtr handle,
    long printer_error_status,
    long printer_info_status,
    UIntPtr private_data);

  /// <summary>
  /// Represents a callback method that is invoked when a printer has successfully received data.
  /// </summary>
  /// <remarks>Use this delegate to handle notifications when a printer acknowledges receipt of data from the
  /// host application. The callback is typically provided to printer drivers or APIs to inform applications of printer
  /// responses, enabling monitoring of transfer completion between the computer and the printer.</remarks>
  /// <param name="handle">The handle to the printer object that has received data.</param>
  /// <param name="printer_received_byte_count">The number of bytes received by the printer for the current job or data transfer.</param>
  /// <param name="private_data">User-defined data associated with the callback.</param>
  [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
  public delegate void CP_OnPrinterReceivedEvent(
    UIntPtr handle,
    uint printer_received_byte_count,
    UIntPtr private_data);

  /// <summary>
  /// Represents a callback method that is invoked when a printer has completed printing a page.
  /// </summary>
  /// <remarks>Use this delegate to handle custom behavior after a page is printed by the printer. The callback
  /// is typically invoked by native printer driver APIs, and thread safety depends on the underlying driver
  /// implementation. Ensure that the callback does not perform long-running operations to avoid blocking printer
  /// processing.</remarks>
  /// <param name="handle">The handle that identifies the printer involved in the printing operation.</param>
  /// <param name="printer_printed_page_id">The identifier of the printer page that has been printed.</param>
  /// <param name="private_data">A user-defined data pointer associated with the callback.</param>
  [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
  public delegate void CP_OnPrinterPrintedEvent(
    UIntPtr handle,
    uint printer_printed_page_id,
    UIntPtr private_data);

  /// <summary>Gets a pointer to the library version string.</summary>
  /// <returns>A pointer to an ANSI string holding the version.</returns>
  [DllImport("autoreplyprint.dll", EntryPoint = "CP_Library_Version", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern IntPtr __CP_Library_Version();

  /// <summary>Writes the names of the serial ports, separated by null characters, into the buffer.</summary>
  /// <param name="pBuf">The buffer that receives the port names, or null to query the required size.</param>
  /// <param name="cbBuf">The size, in bytes, of the buffer.</param>
  /// <param name="pcbNeeded">Receives the number of bytes required.</param>
  [DllImport("autoreplyprint.dll", EntryPoint = "CP_Port_EnumCom", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern uint __CP_Port_EnumCom(byte[] pBuf, uint cbBuf, ref uint pcbNeeded);

  /// <summary>Writes the names of the parallel ports, separated by null characters, into the buffer.</summary>
  /// <param name="pBuf">The buffer that receives the port names, or null to query the required size.</param>
  /// <param name="cbBuf">The size, in bytes, of the buffer.</param>
  /// <param name="pcbNeeded">Receives the number of bytes required.</param>
  [DllImport("autoreplyprint.dll", EntryPoint = "CP_Port_EnumLpt", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern uint __CP_Port_EnumLpt(byte[] pBuf, uint cbBuf, ref uint pcbNeeded);

  /// <summary>Writes the names of the USB ports, separated by null characters, into the buffer.</summary>
  /// <param name="pBuf">The buffer that receives the port names, or null to query the required size.</param>
  /// <param name="cbBuf">The size, in bytes, of the buffer.</param>
  /// <param name="pcbNeeded">Receives the number of bytes required.</param>
  [DllImport("autoreplyprint.dll", EntryPoint = "CP_Port_EnumUsb", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern uint __CP_Port_EnumUsb(byte[] pBuf, uint cbBuf, ref uint pcbNeeded);

  /// <summary>Searches the network for printers and reports each one found through the callback.</summary>
  /// <param name="timeout">The search time in milliseconds.</param>
  /// <param name="cancel">A flag that stops the search when set.</param>
  /// <param name="on_discovered">The callback invoked for each discovered printer.</param>
  /// <param name="private_data">A pointer to user-defined data passed to the callback.</param>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern void CP_Port_EnumNetPrinter(
    uint timeout,
    ref int cancel,
    AutoReplyPrint.CP_OnNetPrinterDiscovered on_discovered,
    UIntPtr private_data);

  /// <summary>
  /// Opens a printer port on a serial port.
  /// </summary>
  /// <param name="name">The name of the serial port to open.</param>
  /// <param name="baudrate">The baud rate.</param>
  /// <param name="databits">The number of data bits. One of the CP_ComDataBits_* constants.</param>
  /// <param name="parity">The parity. One of the CP_ComParity_* constants.</param>
  /// <param name="stopbits">The stop bits. One of the CP_ComStopBits_* constants.</param>
  /// <param name="flowcontrol">The flow control. One of the CP_ComFlowControl_* constants.</param>
  /// <param name="autoreplymode">Whether to enable automatic printing status reporting.</param>
  /// <returns>A handle to the opened printer port.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern UIntPtr CP_Port_OpenCom(
    [MarshalAs(UnmanagedType.LPStr)] string name,
    int baudrate,
    int databits,
    int parity,
    int stopbits,
    int flowcontrol,
    int autoreplymode);

  /// <summary>
  /// Opens a printer port on a parallel port.
  /// </summary>
  /// <param name="name">The name of the parallel port device to open (e.g., "lpt1"). Cannot be null or empty.</param>
  /// <returns>A handle to the opened printer port.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern UIntPtr CP_Port_OpenLpt(
    [MarshalAs(UnmanagedType.LPStr)] string name);

  /// <summary>
  /// Opens a printer port on a USB.
  /// </summary>
  /// <param name="name">The name of the USB port to open, as returned by CP_Port_EnumUsb.</param>
  /// <param name="autoreplymode">Whether to enable automatic printing status reporting.</param>
  /// <returns>A handle to the opened printer port.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern UIntPtr CP_Port_OpenUsb(
    [MarshalAs(UnmanagedType.LPStr)] string name,
    int autoreplymode);

  /// <summary>
  /// Opens a TCP socket connection to the specified destination IP address and port.
  /// </summary>
  /// <param name="local_ip">The local IP address to bind the socket to.</param>
  /// <param name="dest_ip">The remote IP address to connect to.</param>
  /// <param name="dest_port">The remote port number to connect to.</param>
  /// <param name="timeout">The timeout in milliseconds for the connection attempt.</param>
  /// <param name="autoreplymode">Whether to enable automatic printing status reporting.</param>
  /// <returns>
  /// A pointer to the opened socket handle, or NULL if the operation fails.
  /// </returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern UIntPtr CP_Port_OpenTcp(
    [MarshalAs(UnmanagedType.LPStr)] string local_ip,
    [MarshalAs(UnmanagedType.LPStr)] string dest_ip,
    ushort dest_port,
    uint timeout,
    int autoreplymode);

  /// <summary>
  /// Sends the specified number of bytes from the buffer to the port.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="buffer">A pointer to the buffer containing the data to send.</param>
  /// <param name="count">The number of bytes to send from the buffer.</param>
  /// <param name="timeout">The maximum time in milliseconds to wait for the operation to complete.</param>
  /// <returns>The number of bytes actually sent.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Port_Write(
    UIntPtr handle,
    byte[] buffer,
    int count,
    int timeout);

  /// <summary>
  /// Attempts to read up to the specified number of bytes available from the port.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="buffer">An array of bytes to store the read data. The buffer must be large enough to hold the number of bytes
  /// specified by count.</param>
  /// <param name="count">The maximum number of bytes to read from the port. Must be a non-negative integer.</param>
  /// <param name="timeout">The time, in milliseconds, to wait for data to become available before timing out. Specify a value of 0 to
  /// return immediately if no data is available.</param>
  /// <returns>The number of bytes actually read into the buffer. Returns 0 if no data is available, or -1 if a communication
  /// failure occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Port_Read(UIntPtr handle, byte[] buffer, int count, int timeout);

  /// <summary>
  /// Reads up to a specified number of bytes from the port, stopping early if the specified break byte is encountered.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="buffer">The buffer to store the bytes read from the port. Must be large enough to hold count bytes.</param>
  /// <param name="count">The maximum number of bytes to read from the port. The actual number of bytes read may be less if the break
  /// byte is encountered.</param>
  /// <param name="timeout">The time, in milliseconds, to wait for data to become available before timing out.</param>
  /// <param name="breakByte">The byte value that, when read, causes the method to stop reading and return immediately.</param>
  /// <returns>The number of bytes actually read into the buffer. Returns -1 if an error occurs during the read operation.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Port_ReadUntilByte(
    UIntPtr handle,
    byte[] buffer,
    int count,
    int timeout,
    byte breakByte);

  /// <summary>
  /// Queries the number of bytes available to read from the port.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>The number of bytes that are immediately available to read from the specified port without blocking. Returns 0 if no bytes
  /// are available, or -1 if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Port_Available(UIntPtr handle);

  /// <summary>Clears the internal receive buffer of data received from the printer.</summary>
  /// <param name="handle">The handle to port.</param>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern void CP_Port_SkipAvailable(UIntPtr handle);

  /// <summary>Checks whether the connection on the port is still valid.</summary>
  /// <param name="handle">The handle to port.</param>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Port_IsConnectionValid(UIntPtr handle);
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Port_IsOpened(UIntPtr handle);

  /// <summary>
  /// Closes the specified I/O port and releases any associated system resources.
  /// </summary>
  /// <param name="handle">The handle of the I/O port to close. Must be a valid handle returned by a previous call to an I/O port
  /// opening function.</param>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern void CP_Port_Close(UIntPtr handle);

  /// <summary>Registers a callback to be invoked when a port is closed.</summary>
  /// <param name="evt">The callback function to invoke when the specified port is closed.</param>
  /// <param name="private_data">A pointer to user-defined data that will be passed to the callback function when the event occurs.</param>
  /// <returns>Returns 0.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
  public static extern int CP_Port_AddOnPortClosedEvent(
    AutoReplyPrint.CP_OnPortClosedEvent evt,
    UIntPtr private_data);

  /// <summary>Registers a callback to be invoked when data is written to a port.</summary>
  /// <param name="evt">The callback function to invoke when data is written to the port.</param>
  /// <param name="private_data">A pointer to user-defined data that will be passed to the callback function when the event occurs.</param>
  /// <returns>Returns 0.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
  public static extern int CP_Port_AddOnPortWrittenEvent(
    AutoReplyPrint.CP_OnPortWrittenEvent evt,
    UIntPtr private_data);

  /// <summary>Registers a callback to be invoked when data has been received on port.</summary>
  /// <param name="evt">The callback function to invoke when data has been received on port.</param>
  /// <param name="private_data">A pointer to user-defined data that will be passed to the callback function when the event occurs.</param>
  /// <returns>Returns 0.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
  public static extern int CP_Port_AddOnPortReceivedEvent(
    AutoReplyPrint.CP_OnPortReceivedEvent evt,
    UIntPtr private_data);

  /// <summary>Removes the specified event handler from the port being closed event.</summary>
  /// <param name="evt">The event handler to be removed.</param>
  /// <returns>Returns 0.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
  public static extern int CP_Port_RemoveOnPortClosedEvent(
    AutoReplyPrint.CP_OnPortClosedEvent evt);

  /// <summary>Removes the specified event handler from the port being written event.</summary>
  /// <param name="evt">The event handler to be removed.</param>
  /// <returns>Returns 0.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
  public static extern int CP_Port_RemoveOnPortWrittenEvent(
    AutoReplyPrint.CP_OnPortWrittenEvent evt);

  /// <summary>Removes the specified event handler from the port being received event.</summary>
  /// <param name="evt">The event handler to be removed.</param>
  /// <returns>Returns 0.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
  public static extern int CP_Port_RemoveOnPortReceivedEvent(
    AutoReplyPrint.CP_OnPortReceivedEvent evt);

  /// <summary>Registers a callback to be invoked when the printer reports its printer status.</summary>
  /// <param name="evt">The callback function to invoke when the printer reports its printer status.</param>
  /// <param name="private_data">A pointer to user-defined data that will be passed to the callback function when the event occurs.</param>
  /// <returns>Returns 0.</returns>
  /// <remarks>Valid only when port is USB and autoreplymode is true, or port is TCPIP.</remarks>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
  public static extern int CP_Printer_AddOnPrinterStatusEvent(
    AutoReplyPrint.CP_OnPrinterStatusEvent evt,
    UIntPtr private_data);

  /// <summary>Registers a callback to be invoked when the printer reports the number of bytes it has received.</summary>
  /// <param name="evt">The callback function to invoke when the printer reports the number of bytes it has received.</param>
  /// <param name="private_data">A pointer to user-defined data that will be passed to the callback function when the event occurs.</param>
  /// <returns>Returns 0.</returns>
  /// <remarks>Valid only when port is USB and autoreplymode is true, or port is TCPIP.</remarks>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
  public static extern int CP_Printer_AddOnPrinterReceivedEvent(
    AutoReplyPrint.CP_OnPrinterReceivedEvent evt,
    UIntPtr private_data);

  /// <summary>Registers a callback to be invoked when the printer reports the page ID it has printed.</summary>
  /// <param name="evt">The callback function to invoke when the printer reports the page ID it has printed.</param>
  /// <param name="private_data">A pointer to user-defined data that will be passed to the callback function when the event occurs.</param>
  /// <returns>Returns 0.</returns>
  /// <remarks>Valid only when port is USB and autoreplymode is true, or port is TCPIP.</remarks>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
  public static extern int CP_Printer_AddOnPrinterPrintedEvent(
    AutoReplyPrint.CP_OnPrinterPrintedEvent evt,
    UIntPtr private_data);

  /// <summary>Removes the specified event handler from the printer status reporting event.</summary>
  /// <param name="evt">The event handler to be removed.</param>
  /// <returns>Returns 0.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
  public static extern int CP_Printer_RemoveOnPrinterStatusEvent(
    AutoReplyPrint.CP_OnPrinterStatusEvent evt);

  /// <summary>Removes the specified event handler from the printer data-received reporting event.</summary>
  /// <param name="evt">The event handler to be removed.</param>
  /// <returns>Returns 0.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
  public static extern int CP_Printer_RemoveOnPrinterReceivedEvent(
    AutoReplyPrint.CP_OnPrinterReceivedEvent evt);

  /// <summary>Removes the specified event handler from the printer status page reporting event.</summary>
  /// <param name="evt">The event handler to be removed.</param>
  /// <returns>Returns 0.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
  public static extern int CP_Printer_RemoveOnPrinterPrintedEvent(
    AutoReplyPrint.CP_OnPrinterPrintedEvent evt);

  /// <summary>Gets the printer resolution information.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="width_mm">The printer width(dots number) in mm.</param>
  /// <param name="height_mm">The printer height(dots number) in mm.</param>
  /// <param name="dots_per_mm">The printer's resolution(dots per mm).</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Printer_GetPrinterResolutionInfo(
    UIntPtr handle,
    ref uint width_mm,
    ref uint height_mm,
    ref uint dots_per_mm);

  /// <summary>Retrieves the firmware version of the printer associated with the specified handle.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="pBuf">A buffer that receives the firmware version string. The buffer must be large enough to hold the version
  /// string.</param>
  /// <param name="cbBuf">The size, in bytes, of the buffer pointed to by the pBuf parameter.</param>
  /// <param name="pcbNeeded">When the function returns, contains the number of bytes required to store the firmware version string,
  /// including the terminating null character.</param>
  [DllImport("autoreplyprint.dll", EntryPoint = "CP_Printer_GetPrinterFirmwareVersion", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern uint __CP_Printer_GetPrinterFirmwareVersion(
    UIntPtr handle,
    byte[] pBuf,
    uint cbBuf,
    ref uint pcbNeeded);

  /// <summary>Retrieves the status information reported by the printer.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="printer_error_status">The printer error status.</param>
  /// <param name="printer_info_status">The printer information status.</param>
  /// <param name="timestamp_ms">The elapsed time (in milliseconds), since the connection was established or since the device was
  /// powered on.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  /// <remarks>Valid only when port is USB and autoreplymode is true, or port is TCPIP.</remarks>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Printer_GetPrinterStatusInfo(
    UIntPtr handle,
    ref long printer_error_status,
    ref long printer_info_status,
    ref long timestamp_ms);

  /// <summary>Retrieves the Number of bytes printer received reported by the printer.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="printer_received_byte_count">The number of bytes the printer has received.</param>
  /// <param name="timestamp_ms">The elapsed time (in milliseconds), since the connection was established or since the device was
  /// powered on.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  /// <remarks>Valid only when port is USB and autoreplymode is true, or port is TCPIP.</remarks>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Printer_GetPrinterReceivedInfo(
    UIntPtr handle,
    ref uint printer_received_byte_count,
    ref long timestamp_ms);

  /// <summary>Retrieves the ID of the printed page reported by the printer.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="printer_printed_page_id">The ID of the printed page.</param>
  /// <param name="timestamp_ms">The elapsed time (in milliseconds), since the connection was established or since the device was
  /// powered on.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  /// <remarks>Valid only when port is USB and autoreplymode is true, or port is TCPIP.</remarks>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Printer_GetPrinterPrintedInfo(
    UIntPtr handle,
    ref uint printer_printed_page_id,
    ref long timestamp_ms);

  /// <summary>
  /// Retrieves position adjustment values for label printing and label tearing.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="label_print_position_adjustment">The position adjustment used for label printing.</param>
  /// <param name="label_tear_position_adjustment">The position adjustment used for label tearing.</param>
  /// <param name="timestamp_ms">The elapsed time (in milliseconds), since the connection was established or since the device was
  /// powered on.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Printer_GetPrinterLabelPositionAdjustmentInfo(
    UIntPtr handle,
    ref double label_print_position_adjustment,
    ref double label_tear_position_adjustment,
    ref long timestamp_ms);

  /// <summary>
  /// Sets the position adjustment values for label printing and label tearing.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="label_print_position_adjustment">The adjustment value, in millimeters, applied to the position of printed labels.</param>
  /// <param name="label_tear_position_adjustment">The adjustment value, in millimeters, applied to the position at which labels are torn.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Printer_SetPrinterLabelPositionAdjustmentInfo(
    UIntPtr handle,
    double label_print_position_adjustment,
    double label_tear_position_adjustment);

  /// <summary>Clears all data waiting to be printed by the printer.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Printer_ClearPrinterBuffer(UIntPtr handle);

  /// <summary>Clears a recoverable error reported by the printer.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Printer_ClearPrinterError(UIntPtr handle);

  /// <summary>
  /// Performs a real-time query of the printer status.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="timeout">timeout milliseconds.</param>
  /// <returns>Value is one arbitrary statuses of CP_RTSTATUS_DRAWER_OPENED, CP_RTSTATUS_OFFLINE, CP_RTSTATUS_COVERUP,
  /// CP_RTSTATUS_FEED_PRESSED, CP_RTSTATUS_NOPAPER, CP_RTSTATUS_ERROR_OCCURED, CP_RTSTATUS_CUTTER_ERROR,
  /// CP_RTSTATUS_UNRECOVERABLE_ERROR, CP_RTSTATUS_DEGREE_OR_VOLTAGE_OVERRANGE, CP_RTSTATUS_PAPER_NEAREND,
  /// CP_RTSTATUS_PAPER_TAKEOUT.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_QueryRTStatus(UIntPtr handle, uint timeout);

  /// <summary>queries an printing result reported by printer using a real-time command.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="timeout">timeout milliseconds.</param>
  /// <returns>Value is one arbitrary statuses of the PageSuccess status queried.
  /// Returns zero if the printer reports that the last print job is valid, or it returns another value if not.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_QueryPrintResult(UIntPtr handle, uint timeout);

  /// <summary>
  /// Sends a command to open the cash drawer, allowing the user to access its contents.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nDrawerIndex">The drawer index.</param>
  /// <param name="nHighLevelTime">The value of the high level period for the drawer open control code.</param>
  /// <param name="nLowLevelTime">The value of the low level period for the drawer open control code.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_KickOutDrawer(
    UIntPtr handle,
    int nDrawerIndex,
    int nHighLevelTime,
    int nLowLevelTime);

  /// <summary>Emits a beep sound a specified number of times with a defined duration for each beep.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nBeepCount">The number of beeps.</param>
  /// <param name="nBeepMs">The length of a beep sound. Its unit is millisecond.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_Beep(UIntPtr handle, int nBeepCount, int nBeepMs);

  /// <summary>
  /// Feeds the paper to the cutter position and performs a half cut.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_FeedAndHalfCutPaper(UIntPtr handle);

  /// <summary>Performs a full cut of the paper.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_FullCutPaper(UIntPtr handle);

  /// <summary>Performs a half cut of the paper.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_HalfCutPaper(UIntPtr handle);

  /// <summary>
  /// Advances the paper by the specified number of lines.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="numLines">The number of lines the printer should feed its paper.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_FeedLine(UIntPtr handle, int numLines);

  /// <summary>
  /// Advances the paper by a specified distance, measured in dots.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="numDots">Specifies the number of dots to feed the paper.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_FeedDot(UIntPtr handle, int numDots);

  /// <summary>
  /// Prints a self-test page, typically used for diagnostics or verification of printer functionality.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_PrintSelfTestPage(UIntPtr handle);

  /// <summary>texts are encoded in the console code page before being sent.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="str">The text to print.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_PrintText(UIntPtr handle, string str);

  /// <summary>texts are encoded in the UTF-8 code page before being sent.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="str">The text to print.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_PrintTextInUTF8(UIntPtr handle, string str);

  /// <summary>texts are encoded in the GBK code page before being sent.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="str">The text to print.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_PrintTextInGBK(UIntPtr handle, string str);

  /// <summary>texts are encoded in the BIG5 code page before being sent.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="str">The text to print.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_PrintTextInBIG5(UIntPtr handle, string str);

  /// <summary>texts are encoded in the ShiftJIS code page before being sent.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="str">The text to print.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_PrintTextInShiftJIS(UIntPtr handle, string str);

  /// <summary>texts are encoded in the EUCKR code page before being sent.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="str">The text to print.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_PrintTextInEUCKR(UIntPtr handle, string str);

  /// <summary>texts are encoded in the console code page before being sent.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nBarcodeType">The barcode format. This can be one of the CP_Pos_BarcodeType_* definitions.</param>
  /// <param name="str">The bytes of the data to be encoded in the barcode.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_PrintBarcode(UIntPtr handle, int nBarcodeType, string str);

  /// <summary>texts are encoded in the console code page before being sent.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="str">The bytes of the data to be encoded in the barcode.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_PrintBarcode_Code128Auto(UIntPtr handle, string str);

  /// <summary>Prints a QR code, using commands tailored for specific printer models.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nVersion">The version (size) of the QR symbol that is represented by 1 to 40..</param>
  /// <param name="nECCLevel">The error correction level of the data.</param>
  /// <param name="str">the bytes of the data to be encoded in the QR code.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_PrintQRCode(
    UIntPtr handle,
    int nVersion,
    int nECCLevel,
    string str);

  /// <summary>Prints a QR code, using Epson printer standard commands.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nQRCodeUnitWidth">The width of a QR code module. This can be from 1 to 16.</param>
  /// <param name="nECCLevel">The error correction level of the data.</param>
  /// <param name="str">the bytes of the data to be encoded in the QR code.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_PrintQRCodeUseEpsonCmd(
    UIntPtr handle,
    int nQRCodeUnitWidth,
    int nECCLevel,
    string str);

  /// <summary>
  /// Renders a QR code as a raster image using the specified encoding parameters and prints it using the provided
  /// output handle.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="str">the string containing the data to encode in the QR code.</param>
  /// <param name="nVersion">The version number of the QR code to generate.</param>
  /// <param name="nQRCodeUnitWidth">The width, in pixels, of each module (square) in the QR code.</param>
  /// <param name="nECCLevel">The error correction level to use.</param>
  /// <param name="compression_method">The image compression method to apply to the rendered QR code image before printing.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_PrintQRCodeUseImageCmd(
    UIntPtr handle,
    string str,
    int nVersion,
    int nQRCodeUnitWidth,
    int nECCLevel,
    int compression_method);

  /// <summary>Prints two QR codes side by side on a thermal printer, using the specified module width, placement, and
  /// error correction settings for each code.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nQRCodeUnitWidth">The width, in dots, of each QR code module. This value determines the size of the QR codes printed.</param>
  /// <param name="nQR1Position">The horizontal position of the first QR code on the print area.</param>
  /// <param name="nQR1Version">The version (size) of the first QR code to generate.</param>
  /// <param name="nQR1ECCLevel">The error correction level to apply for the first QR code. Higher levels allow greater data recovery
  /// at the cost of increased code size.</param>
  /// <param name="strQR1">The ANSI string to encode in the first QR code. Must not be null or empty.</param>
  /// <param name="nQR2Position">The horizontal position of the second QR code on the print area.</param>
  /// <param name="nQR2Version">The version (size) of the second QR code to generate.</param>
  /// <param name="nQR2ECCLevel">The error correction level to apply for the second QR code.</param>
  /// <param name="strQR2">The ANSI string to encode in the second QR code. Must not be null or empty.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_PrintDoubleQRCode(
    UIntPtr handle,
    int nQRCodeUnitWidth,
    int nQR1Position,
    int nQR1Version,
    int nQR1ECCLevel,
    string strQR1,
    int nQR2Position,
    int nQR2Version,
    int nQR2ECCLevel,
    string strQR2);

  /// <summary>Prints a PDF417 barcode, using Epson printer standard commands.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="columnCount">The number of codewords in a data row.</param>
  /// <param name="rowCount">The number of rows in the PDF417 symbol.</param>
  /// <param name="unitWidth">The horizontal size of the PDF417 symbol's X direction module (in dots).</param>
  /// <param name="rowHeight">The vertical size of the PDF417 symbol's Y direction module (in dots).</param>
  /// <param name="nECCLevel">The error correction level.</param>
  /// <param name="dataProcessingMode">The data processing mode.</param>
  /// <param name="str">the string containing the data to encode in the PDF417 barcode.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_PrintPDF417BarcodeUseEpsonCmd(
    UIntPtr handle,
    int columnCount,
    int rowCount,
    int unitWidth,
    int rowHeight,
    int nECCLevel,
    int dataProcessingMode,
    string str);

  /// <summary>
  /// Prints a raster image from the specified file on a thermal printer, with options for scaling, image
  /// binarization, and compression.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="dstw">The width of the destination image to be printed, in printer dots (pixels).</param>
  /// <param name="dsth">The height of the destination image to be printed, in printer dots (pixels).</param>
  /// <param name="pszFile">The path of the image.</param>
  /// <param name="binaryzation_method">The method to use for converting color images to monochrome for printing.</param>
  /// <param name="compression_method">The compression method to apply to the image data being sent to the printer.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_PrintRasterImageFromFile(
    UIntPtr handle,
    int dstw,
    int dsth,
    string pszFile,
    int binaryzation_method,
    int compression_method);

  /// <summary>
  /// Prints a raster image from the specified image data on a thermal printer, with options for scaling, image
  /// binarization, and compression.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="dstw">The width of the destination image to be printed, in printer dots (pixels).</param>
  /// <param name="dsth">The height of the destination image to be printed, in printer dots (pixels).</param>
  /// <param name="data">An array of bytes containing the image data to print. The format of the image data must be supported
  /// by the printer and the underlying driver.</param>
  /// <param name="data_size">The length, in bytes, of the data to print. Must not exceed the size of the data array.</param>
  /// <param name="binaryzation_method">The method to use for converting color images to monochrome for printing.</param>
  /// <param name="compression_method">The compression method to apply to the image data being sent to the printer.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_PrintRasterImageFromData(
    UIntPtr handle,
    int dstw,
    int dsth,
    byte[] data,
    int data_size,
    int binaryzation_method,
    int compression_method);

  /// <summary>
  /// Prints a raster image from the raw pixel data buffer and compresses the image data using the specified compression
  /// method before sending it to the printer.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="img_data">The raw pixel data of the image to print. The buffer must contain the number of bytes specified by
  /// img_datalen. The pixel format must match the value of img_format.</param>
  /// <param name="img_datalen">The length, in bytes, of the image data buffer pointed to by img_data.</param>
  /// <param name="img_width">The width, in pixels, of the image to print. This value typically matches the printer's paper width.</param>
  /// <param name="img_height">The height, in pixels, of the image to print.</param>
  /// <param name="img_stride">The number of bytes between the start of one row of pixel data and the start of the next, including any
  /// alignment padding. Must be at least img_width multiplied by the number of bytes per pixel.</param>
  /// <param name="img_format">An integer specifying the pixel format of the image data. This determines how pixel values are interpreted
  /// by the printer.</param>
  /// <param name="binaryzation_method">Specifies the method to convert a color image to be printed on the thermal printer.</param>
  /// <param name="compression_method">An integer indicating which image compression method to use before sending data to the printer.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_PrintRasterImageFromPixels(
    UIntPtr handle,
    byte[] img_data,
    int img_datalen,
    int img_width,
    int img_height,
    int img_stride,
    int img_format,
    int binaryzation_method,
    int compression_method);

  /// <summary>Prints a horizontal line, using input parameters.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nLineStartPosition">The starting x-coordinate of the line in dots.</param>
  /// <param name="nLineEndPosition">The ending x-coordinate of the line in dots.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_PrintHorizontalLine(
    UIntPtr handle,
    int nLineStartPosition,
    int nLineEndPosition);

  /// <summary>Prints a horizontal line with a specified thickness, using input parameters.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nLineStartPosition">The starting x-coordinate of the line in dots.</param>
  /// <param name="nLineEndPosition">The ending x-coordinate of the line in dots.</param>
  /// <param name="nLineThickness">The thickness of the line.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_PrintHorizontalLineSpecifyThickness(
    UIntPtr handle,
    int nLineStartPosition,
    int nLineEndPosition,
    int nLineThickness);

  /// <summary>Prints multiple horizontal lines on one row, using input parameters.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nLineCount">The number of horizontal lines.</param>
  /// <param name="pLineStartPosition">An array of the starting x-coordinate.</param>
  /// <param name="pLineEndPosition">An array of the ending x-coordinate.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_PrintMultipleHorizontalLinesAtOneRow(
    UIntPtr handle,
    int nLineCount,
    int[] pLineStartPosition,
    int[] pLineEndPosition);

  /// <summary>Resets (initializes) the printer.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_ResetPrinter(UIntPtr handle);

  /// <summary>
  /// Sets the printing speed of the printer.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nSpeed">The printing speed level.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetPrintSpeed(UIntPtr handle, int nSpeed);

  /// <summary>
  /// Sets the printing density of the printer.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nDensity">An integer representing the desired print density level.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetPrintDensity(UIntPtr handle, int nDensity);

  /// <summary>Switches the printer to single-byte character mode.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetSingleByteMode(UIntPtr handle);

  /// <summary>This command sets the character set.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nCharacterSet">An integer representing the character set to use. This value corresponds to one of the
  /// CP_CharacterSet_* constants.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetCharacterSet(UIntPtr handle, int nCharacterSet);

  /// <summary>This command sets the character code page.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nCharacterCodepage">This value can be defined using CP_CharacterCodepage_* constants.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetCharacterCodepage(UIntPtr handle, int nCharacterCodepage);

  /// <summary>
  /// Switches the printer to multi-byte character mode.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetMultiByteMode(UIntPtr handle);

  /// <summary>Specifies the multi-byte character encoding.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nEncoding">This value can be defined using CP_MultiByteEncoding_* constants.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetMultiByteEncoding(UIntPtr handle, int nEncoding);

  /// <summary>Sets the horizontal and vertical movement units for the print head.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nHorizontalMovementUnit">The horizontal movement unit.</param>
  /// <param name="nVerticalMovementUnit">The vertical movement unit.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetMovementUnit(
    UIntPtr handle,
    int nHorizontalMovementUnit,
    int nVerticalMovementUnit);

  /// <summary>Sets the left margin for the print area to a specified value.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nLeftMargin">The distance from the left side of the printing area to the printable area, in horizontal movement
  /// unit.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetPrintAreaLeftMargin(UIntPtr handle, int nLeftMargin);

  /// <summary>Sets the width of the print area.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nWidth">The width of the printable area in horizontal movement units.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetPrintAreaWidth(UIntPtr handle, int nWidth);

  /// <summary>
  /// Sets the absolute print position for the next text or graphic element to a specified horizontal location.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nPosition">The print position from the left of the page to the print starting position.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetHorizontalAbsolutePrintPosition(UIntPtr handle, int nPosition);

  /// <summary>
  /// Sets the current horizontal print position relative to the current position.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nPosition">The amount to offset from the current print position.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetHorizontalRelativePrintPosition(UIntPtr handle, int nPosition);

  /// <summary>Sets the absolute vertical print position.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nPosition">The print position from the top of the page to the print starting position.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetVerticalAbsolutePrintPosition(UIntPtr handle, int nPosition);

  /// <summary>Sets the vertical print position relative to the current position.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nPosition">The amount to offset from the current print position.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetVerticalRelativePrintPosition(UIntPtr handle, int nPosition);

  /// <summary>Sets the alignment for received text or images.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nAlignment">Text or graphics alignment. It can be one of the CP_Pos_Alignment_* constants.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  /// <remarks>The printer must support this command.</remarks>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetAlignment(UIntPtr handle, int nAlignment);

  /// <summary>Sets the horizontal and vertical scaling for character size.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nWidthScale">The horizontal scale.</param>
  /// <param name="nHeightScale">The vertical scale.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetTextScale(UIntPtr handle, int nWidthScale, int nHeightScale);

  /// <summary>Selects the ASCII text character font type.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nFontType">The font type.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetAsciiTextFontType(UIntPtr handle, int nFontType);

  /// <summary>
  /// Specifies or cancels emphasized printing mode.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nBold">Whether bold printing is on.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetTextBold(UIntPtr handle, int nBold);

  /// <summary>Specifies or cancels underline character printing.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nUnderline">The underline setting.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetTextUnderline(UIntPtr handle, int nUnderline);

  /// <summary>Specifies or clears upside-down printing.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nUpsideDown">Whether upside-down printing is on.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetTextUpsideDown(UIntPtr handle, int nUpsideDown);

  /// <summary>Specifies or clears the ability to print a character after reversing its colors.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nWhiteOnBlack">Whether white-on-black printing is on.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetTextWhiteOnBlack(UIntPtr handle, int nWhiteOnBlack);

  /// <summary>Turns on/off 90° clockwise rotation mode.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nRotate">Whether rotation is on.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetTextRotate(UIntPtr handle, int nRotate);

  /// <summary>
  /// Sets the distance between two lines, in increments of Vertical motion unit.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nLineHeight">The value of the distance from the top of one line to the top of the next, in Y axis direction.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetTextLineHeight(UIntPtr handle, int nLineHeight);

  /// <summary>
  /// Sets the character spacing after alphanumeric characters.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nSpacing">The value of the character spacing in dots.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetAsciiTextCharRightSpacing(UIntPtr handle, int nSpacing);

  /// <summary>
  /// Sets the left and right spacing of Kanji characters.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nLeftSpacing">The value of the distance to the left of the Kanji character in dots.</param>
  /// <param name="nRightSpacing">The value of the distance to the right of the Kanji character in dots.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetKanjiTextCharSpacing(UIntPtr handle, int nLeftSpacing, int nRightSpacing);

  /// <summary>Specifies the width of the barcode module in dots.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nBarcodeUnitWidth">The value of the width of the barcode modules in dots.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetBarcodeUnitWidth(UIntPtr handle, int nBarcodeUnitWidth);

  /// <summary>Sets the height of the barcode in dots.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nBarcodeHeight">The value of The vertical size of the barcode in dots.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetBarcodeHeight(UIntPtr handle, int nBarcodeHeight);

  /// <summary>
  /// Sets the character font type for the readable text part of the barcodes.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nFontType">The font type.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetBarcodeReadableTextFontType(UIntPtr handle, int nFontType);

  /// <summary>Sets the print position of the readable text of the barcodes.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nTextPosition">It can be one of the CP_Pos_BarcodeTextPrintPosition_* constants.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Pos_SetBarcodeReadableTextPosition(UIntPtr handle, int nTextPosition);

  /// <summary>
  /// Command for switching to page mode, used in combination with query, erase, print buffer commands.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Page_SelectPageMode(UIntPtr handle);

  /// <summary>
  /// Sets the page area, and command for switching to page mode.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nHorizontalMovementUnit">The horizontal movement unit.</param>
  /// <param name="nVerticalMovementUnit">The vertical movement unit.</param>
  /// <param name="x">The horizontal distance between the logical origin and the origin of the print area.</param>
  /// <param name="y">The vertical distance between the logical origin and the origin of the print area.</param>
  /// <param name="width">The printable area in horizontal movement units.</param>
  /// <param name="height">The printable area in vertical movement units.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Page_SelectPageModeEx(
    UIntPtr handle,
    int nHorizontalMovementUnit,
    int nVerticalMovementUnit,
    int x,
    int y,
    int width,
    int height);

  /// <summary>
  /// Exits page mode and switches back to standard mode.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Page_ExitPageMode(UIntPtr handle);

  /// <summary>Prints the contents of the page buffer in page mode.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Page_PrintPage(UIntPtr handle);

  /// <summary>Clears the page buffer in page mode.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Page_ClearPage(UIntPtr handle);

  /// <summary>
  /// Sets the page area for printer buffer of the receipt printer in page mode.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance between the logical origin and the origin of the print area.</param>
  /// <param name="y">The vertical distance between the logical origin and the origin of the print area.</param>
  /// <param name="width">The horizontal size of the print area.</param>
  /// <param name="height">The vertical size of the print area</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  /// <remarks>The printable area is indicated by the starting point (x, y) and the lengths of the sides (width and height).</remarks>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Page_SetPageArea(UIntPtr handle, int x, int y, int width, int height);

  /// <summary>
  /// Sets the drawing direction for the page.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nDirection">It can be one of the followings:CP_Page_DrawDirection_LeftToRight,
  /// CP_Page_DrawDirection_BottomToTop, CP_Page_DrawDirection_RightToLeft, CP_Page_DrawDirection_TopToBottom<br/>.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Page_SetPageDrawDirection(UIntPtr handle, int nDirection);

  /// <summary>Draws a solid rectangle at the specified position and size using the current draw direction.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the rectangle.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the rectangle.</param>
  /// <param name="width">The width of the rectangle.</param>
  /// <param name="height">Specifies the height of the rectangle.</param>
  /// <param name="color">Specifies the color of the rectangle.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Page_DrawRect(
    UIntPtr handle,
    int x,
    int y,
    int width,
    int height,
    int color);

  /// <summary>Draws a rectangular box at the specified position with the given border width and color.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the rectangle.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the rectangle.</param>
  /// <param name="width">The width of the rectangle.</param>
  /// <param name="height">Specifies the height of the rectangle.</param>
  /// <param name="borderwidth">The border width of the rectangle in dots.</param>
  /// <param name="bordercolor">The border color of the box.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Page_DrawBox(
    UIntPtr handle,
    int x,
    int y,
    int width,
    int height,
    int borderwidth,
    int bordercolor);

  /// <summary>Renders the specified text at a given position on a page.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the text.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the text.</param>
  /// <param name="str">The text to print.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Page_DrawText(UIntPtr handle, int x, int y, string str);

  /// <summary>
  /// Renders the specified text on a page, encoded in the UTF-8 code page before being sent.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the text.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the text.</param>
  /// <param name="str">The text to print.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Page_DrawTextInUTF8(UIntPtr handle, int x, int y, string str);

  /// <summary>
  /// Renders the specified text on a page, encoded in the GBK code page before being sent.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the text.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the text.</param>
  /// <param name="str">The text to print.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Page_DrawTextInGBK(UIntPtr handle, int x, int y, string str);

  /// <summary>
  /// Renders the specified text on a page, encoded in the BIG5 code page before being sent.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the text.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the text.</param>
  /// <param name="str">The text to print.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Page_DrawTextInBIG5(UIntPtr handle, int x, int y, string str);

  /// <summary>
  /// Renders the specified text on a page, encoded in the Shift JIS code page before being sent.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the text.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the text.</param>
  /// <param name="str">The text to print.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Page_DrawTextInShiftJIS(UIntPtr handle, int x, int y, string str);

  /// <summary>
  /// Renders the specified text on a page, encoded in the EUCKR code page before being sent.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the text.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the text.</param>
  /// <param name="str">The text to print.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Page_DrawTextInEUCKR(UIntPtr handle, int x, int y, string str);

  /// <summary>Draws one-dimensional barcode at the specified position.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance between the logical origin and the barcode.</param>
  /// <param name="y">The vertical distance between the logical origin and the barcode.</param>
  /// <param name="nBarcodeType">The barcode format. It can be one of CP_Pos_BarcodeType_* definitions.</param>
  /// <param name="str">The bytes of the data to be encoded in the barcode.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Page_DrawBarcode(
    UIntPtr handle,
    int x,
    int y,
    int nBarcodeType,
    string str);

  /// <summary>
  /// Draws a QR code at the specified location on the page, using the provided text and encoding options.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance between the logical origin and the QR code.</param>
  /// <param name="y">The vertical distance between the logical origin and the QR code.</param>
  /// <param name="nVersion">The version (size) of the QR symbol that is represented by 1 to 40..</param>
  /// <param name="nECCLevel">The error correction level to use.</param>
  /// <param name="str">The text content to encode in the QR code.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Page_DrawQRCode(
    UIntPtr handle,
    int x,
    int y,
    int nVersion,
    int nECCLevel,
    string str);

  /// <summary>
  /// Renders a raster image from the specified file on the page at the given position and size.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance between the logical origin and the image.</param>
  /// <param name="y">The vertical distance between the logical origin and the image.</param>
  /// <param name="dstw">The width of the destination image to be printed, in printer dots (pixels).</param>
  /// <param name="dsth">The height of the destination image to be printed, in printer dots (pixels).</param>
  /// <param name="pszFile">The path of the image.</param>
  /// <param name="binaryzation_method">Specifies the binarization method to apply to the image before printing.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Page_DrawRasterImageFromFile(
    UIntPtr handle,
    int x,
    int y,
    int dstw,
    int dsth,
    string pszFile,
    int binaryzation_method);

  /// <summary>
  /// Renders a raster image from the specified image data on the page at the given position and size.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance between the logical origin and the image.</param>
  /// <param name="y">The vertical distance between the logical origin and the image.</param>
  /// <param name="dstw">The width of the destination image to be printed, in printer dots (pixels).</param>
  /// <param name="dsth">The height of the destination image to be printed, in printer dots (pixels).</param>
  /// <param name="data">An array of bytes containing the image data to print. The format of the image data must be supported
  /// by the printer and the underlying driver.</param>
  /// <param name="data_size">The length, in bytes, of the data to print. Must not exceed the size of the data array.</param>
  /// <param name="binaryzation_method">Specifies the binarization method to apply to the image before printing.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Page_DrawRasterImageFromData(
    UIntPtr handle,
    int x,
    int y,
    int dstw,
    int dsth,
    byte[] data,
    int data_size,
    int binaryzation_method);

  /// <summary>
  /// Renders a raster image from the specified pixel buffer to a printable page region and applies image
  /// binarization.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance between the logical origin and the image.</param>
  /// <param name="y">The vertical distance between the logical origin and the image.</param>
  /// <param name="img_data">The raw pixel data of the image to print. The format and layout must match the specified image width,
  /// height, stride, and format parameters.</param>
  /// <param name="img_datalen">The length, in bytes, of the image data buffer pointed to by img_data.</param>
  /// <param name="img_width">The width, in pixels, of the image to be printed. This value represents the horizontal resolution of the
  /// image data.</param>
  /// <param name="img_height">The height, in pixels, of the image to be printed. This value represents the vertical resolution of the
  /// image data.</param>
  /// <param name="img_stride">The number of bytes between the beginning of one row of pixel data and the beginning of the next. Used
  /// for images whose rows are not tightly packed.</param>
  /// <param name="img_format">An integer specifying the pixel format of the image data. The value determines how pixel values are
  /// interpreted.</param>
  /// <param name="binaryzation_method">Specifies the binarization method to apply to the image before printing.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Page_DrawRasterImageFromPixels(
    UIntPtr handle,
    int x,
    int y,
    byte[] img_data,
    int img_datalen,
    int img_width,
    int img_height,
    int img_stride,
    int img_format,
    int binaryzation_method);

  /// <summary>Enables black mark print mode.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_BlackMark_EnableBlackMarkMode(UIntPtr handle);

  /// <summary>Disables black mark print mode.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_BlackMark_DisableBlackMarkMode(UIntPtr handle);

  /// <summary>Sets the maximum distance the printer will search for the next black mark.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="maxFindLength">The maximum distance the printer will search for the next black mark.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_BlackMark_SetBlackMarkMaxFindLength(UIntPtr handle, int maxFindLength);

  /// <summary>Search for the next black mark on the paper.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_BlackMark_FindNextBlackMark(UIntPtr handle);

  /// <summary>Sets the print position of the black mark paper.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="position">The print position.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_BlackMark_SetBlackMarkPaperPrintPosition(UIntPtr handle, int position);

  /// <summary>Sets the cut position of the black mark paper.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="position">The cut position.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_BlackMark_SetBlackMarkPaperCutPosition(UIntPtr handle, int position);

  /// <summary>Cut the black mark paper by performing a full cut.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_BlackMark_FullCutBlackMarkPaper(UIntPtr handle);

  /// <summary>Cut the black mark paper by performing a half cut.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_BlackMark_HalfCutBlackMarkPaper(UIntPtr handle);

  /// <summary>Enables label print mode for the label printer.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Label_EnableLabelMode(UIntPtr handle);

  /// <summary>Disables label print mode for the label printer.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Label_DisableLabelMode(UIntPtr handle);

  /// <summary>Calibrates the label sensor.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Label_CalibrateLabel(UIntPtr handle);

  /// <summary>Feeds one complete label.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Label_FeedLabel(UIntPtr handle);

  /// <summary>Retracts the paper back to the print position.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Label_BackPaperToPrintPosition(UIntPtr handle);

  /// <summary>Feeds the paper to the label tear position.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Label_FeedPaperToTearPosition(UIntPtr handle);

  /// <summary>
  /// Initializes the printing area for an entire label and sets its size and rotation.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the printing area, in dots.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the printing area, in dots.</param>
  /// <param name="width">The width of the printing area, in dots.</param>
  /// <param name="height">The height of the printing area, in dots.</param>
  /// <param name="rotation">The label print rotation angle.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Label_PageBegin(
    UIntPtr handle,
    int x,
    int y,
    int width,
    int height,
    int rotation);

  /// <summary>Prints a page of labels with the specified number of copies.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="copies">The number of copies to be printed.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Label_PagePrint(UIntPtr handle, int copies);

  /// <summary>Renders text on a page of labels at the specified position and font.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the printing area, in dots.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the printing area, in dots.</param>
  /// <param name="font">The specified font.</param>
  /// <param name="style">The specified font style.</param>
  /// <param name="str">The text to print.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
  public static extern int CP_Label_DrawText(
    UIntPtr handle,
    int x,
    int y,
    int font,
    int style,
    string str);

  /// <summary>
  /// Draws UTF-8 encoded text on a label at the specified position using the specified font and style.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the printing area, in dots.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the printing area, in dots.</param>
  /// <param name="font">The specified font.</param>
  /// <param name="style">The specified font style.</param>
  /// <param name="str">The text to print.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
  public static extern int CP_Label_DrawTextInUTF8(
    UIntPtr handle,
    int x,
    int y,
    int font,
    int style,
    string str);

  /// <summary>
  /// Draws GBK encoded text on a label at the specified position using the specified font and style.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the printing area, in dots.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the printing area, in dots.</param>
  /// <param name="font">The specified font.</param>
  /// <param name="style">The specified font style.</param>
  /// <param name="str">The text to print.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
  public static extern int CP_Label_DrawTextInGBK(
    UIntPtr handle,
    int x,
    int y,
    int font,
    int style,
    string str);

  /// <summary>Draws one-dimensional barcode on a label at the specified position and size.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the printing area, in dots.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the printing area, in dots.</param>
  /// <param name="nBarcodeType">The barcode format. This can be one of the CP_Label_BarcodeType_* definitions.</param>
  /// <param name="nBarcodeTextPrintPosition">The position of the human-readable text of the barcode. This can be one of the CP_Label_BarcodeTextPrintPosition_*
  /// definitions.</param>
  /// <param name="height">The barcode height, in dots.</param>
  /// <param name="unitwidth">The width of barcode's narrowest bar.</param>
  /// <param name="rotation">The angle by which the barcode will be rotated.</param>
  /// <param name="str">The bytes of the data to be encoded in the barcode.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
  public static extern int CP_Label_DrawBarcode(
    UIntPtr handle,
    int x,
    int y,
    int nBarcodeType,
    int nBarcodeTextPrintPosition,
    int height,
    int unitwidth,
    int rotation,
    string str);

  /// <summary>Draws QR code on a label at the specified position and size.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the printing area, in dots.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the printing area, in dots.</param>
  /// <param name="nVersion">The version (size) of the QR symbol that is represented by 1 to 40.</param>
  /// <param name="nECCLevel">The error correction level of the data. This can be one of the CP_QRCodeECC_* constants</param>
  /// <param name="unitwidth">The width of a QR code module.</param>
  /// <param name="rotation">The angle by which the barcode will be rotated. This can be one of the CP_Label_Rotation_* constants.</param>
  /// <param name="str">The bytes of the data to be encoded in the QR code.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
  public static extern int CP_Label_DrawQRCode(
    UIntPtr handle,
    int x,
    int y,
    int nVersion,
    int nECCLevel,
    int unitwidth,
    int rotation,
    string str);

  /// <summary>
  /// Draws a QR code with UTF-8 encoded data on the label at the specified position using the given version, error
  /// correction level, module width, and rotation.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the printing area, in dots.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the printing area, in dots.</param>
  /// <param name="nVersion">The version (size) of the QR symbol that is represented by 1 to 40.</param>
  /// <param name="nECCLevel">The error correction level of the data. This can be one of the CP_QRCodeECC_* constants</param>
  /// <param name="unitwidth">The width of a QR code module.</param>
  /// <param name="rotation">The angle by which the barcode will be rotated. This can be one of the CP_Label_Rotation_* constants.</param>
  /// <param name="str">The string to encode in the QR code.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
  public static extern int CP_Label_DrawQRCodeInUTF8(
    UIntPtr handle,
    int x,
    int y,
    int nVersion,
    int nECCLevel,
    int unitwidth,
    int rotation,
    string str);

  /// <summary>Draws QR code on the label at the specified position using the given version, error correction level, module
  /// width, rotation, and binary data buffer.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the printing area, in dots.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the printing area, in dots.</param>
  /// <param name="nVersion">The version (size) of the QR symbol that is represented by 1 to 40.</param>
  /// <param name="nECCLevel">The error correction level to use.</param>
  /// <param name="unitwidth">The width of a QR code module.</param>
  /// <param name="rotation">The angle by which the barcode will be rotated.</param>
  /// <param name="buffer">The bytes to encode in the QR code.</param>
  /// <param name="count">The number of bytes in the buffer. Must not exceed the size of the buffer array.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Label_DrawQRCodeInBytes(
    UIntPtr handle,
    int x,
    int y,
    int nVersion,
    int nECCLevel,
    int unitwidth,
    int rotation,
    byte[] buffer,
    int count);

  /// <summary>Draws a PDF417 code on a label at the specified position and size.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the printing area, in dots.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the printing area, in dots.</param>
  /// <param name="column">The number of columns for the PDF417 barcode.</param>
  /// <param name="nAspectRatio">The aspect ratio of the barcode.
  /// </param>
  /// <param name="nECCLevel">The error correction level.</param>
  /// <param name="unitwidth">The width of barcode's narrowest bar.</param>
  /// <param name="rotation">The angle by which the barcode will be rotated.</param>
  /// <param name="str">The string containing the data to encode in the barcode. Must not be null.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
  public static extern int CP_Label_DrawPDF417Code(
    UIntPtr handle,
    int x,
    int y,
    int column,
    int nAspectRatio,
    int nECCLevel,
    int unitwidth,
    int rotation,
    string str);

  /// <summary>
  /// Draws an image from a file at the specified coordinates with the given destination size and binarization
  /// method.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the printing area, in dots.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the printing area, in dots.</param>
  /// <param name="dstw">The display width of the image, in dots.</param>
  /// <param name="dsth">The display height of the image, in dots.</param>
  /// <param name="pszFile">The path of the image.</param>
  /// <param name="binaryzation_method">Specifies the binarization method to apply to the image before printing.</param>
  /// <param name="compression_method">The compression method to apply to the image data being sent to the printer.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Label_DrawImageFromFile(
    UIntPtr handle,
    int x,
    int y,
    int dstw,
    int dsth,
    string pszFile,
    int binaryzation_method,
    int compression_method);

  /// <summary>
  /// Draws an image from the specified data buffer at the given position and size on a page, with optional image
  /// conversion and compression.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the printing area, in dots.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the printing area, in dots.</param>
  /// <param name="dstw">The display width of the image, in dots.</param>
  /// <param name="dsth">The display height of the image, in dots.</param>
  /// <param name="data">An array of bytes containing the image data to draw. The format of the image data must be supported
  /// by the printer and the underlying driver.</param>
  /// <param name="data_size">The length, in bytes, of the data to draw. Must not exceed the size of the data array.</param>
  /// <param name="binaryzation_method">Specifies the binarization method to apply to the image before printing.</param>
  /// <param name="compression_method">The compression method to apply to the image data being sent to the printer.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Label_DrawImageFromData(
    UIntPtr handle,
    int x,
    int y,
    int dstw,
    int dsth,
    byte[] data,
    int data_size,
    int binaryzation_method,
    int compression_method);

  /// <summary>
  /// Draws an image from the specified pixel buffer to a printable page region and applies image
  /// binarization.
  /// </summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the printing area, in dots.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the printing area, in dots.</param>
  /// <param name="img_data">The raw pixel data of the image to print. The format and layout must match the specified image width,
  /// height, stride, and format parameters.</param>
  /// <param name="img_datalen">The length, in bytes, of the image data buffer pointed to by img_data.</param>
  /// <param name="img_width">The width, in pixels, of the image to be printed. This value represents the horizontal resolution of the
  /// image data.</param>
  /// <param name="img_height">The height, in pixels, of the image to be printed. This value represents the vertical resolution of the
  /// image data.</param>
  /// <param name="img_stride">The number of bytes between the beginning of one row of pixel data and the beginning of the next. Used
  /// for images whose rows are not tightly packed.</param>
  /// <param name="img_format">An integer specifying the pixel format of the image data. The value determines how pixel values are
  /// interpreted.</param>
  /// <param name="binaryzation_method">Specifies the binarization method to apply to the image before printing.</param>
  /// <param name="compression_method">The compression method to apply to the image data being sent to the printer.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Label_DrawImageFromPixels(
    UIntPtr handle,
    int x,
    int y,
    byte[] img_data,
    int img_datalen,
    int img_width,
    int img_height,
    int img_stride,
    int img_format,
    int binaryzation_method,
    int compression_method);

  /// <summary>Draws a line from the starting point to the ending point with the specified width and color.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="startx">The horizontal distance from the logical origin to the start point of the line, in dots.</param>
  /// <param name="starty">The vertical distance from the logical origin to the start point of the line, in dots.</param>
  /// <param name="endx">The horizontal distance from the logical origin to the end point of the line, in dots.</param>
  /// <param name="endy">The vertical distance from the logical origin to the end point of the line, in dots.</param>
  /// <param name="linewidth">The width of the line, in dots.</param>
  /// <param name="linecolor">The color of the line.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Label_DrawLine(
    UIntPtr handle,
    int startx,
    int starty,
    int endx,
    int endy,
    int linewidth,
    int linecolor);

  /// <summary>Draws a solid rectangle at the specified position and size.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the rectangle, in dots.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the rectangle, in dots.</param>
  /// <param name="width">The width of the rectangle in dots.</param>
  /// <param name="height">Specifies the height of the rectangle, in dots.</param>
  /// <param name="color">The color of the rectangle (CP_Label_Color_White or CP_Label_Color_Black).</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Label_DrawRect(
    UIntPtr handle,
    int x,
    int y,
    int width,
    int height,
    int color);

  /// <summary>Draws a rectangular box at the specified position with the given border width and color.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="x">The horizontal distance from the logical origin to the left edge of the rectangle, in dots.</param>
  /// <param name="y">The vertical distance from the logical origin to the top edge of the rectangle, in dots.</param>
  /// <param name="width">The width of the rectangle in dots.</param>
  /// <param name="height">Specifies the height of the rectangle, in dots.</param>
  /// <param name="borderwidth">The border width of the rectangle in dots.</param>
  /// <param name="bordercolor">The border color.</param>
  /// <returns>Returns zero if successful, returns error code if failed.</returns>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Label_DrawBox(
    UIntPtr handle,
    int x,
    int y,
    int width,
    int height,
    int borderwidth,
    int bordercolor);

  /// <summary>Queries the battery level of the printer.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="timeout">timeout milliseconds.</param>
  [DllImport("autoreplyprint.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Proto_QueryBatteryLevel(UIntPtr handle, int timeout);

  /// <summary>Queries the serial number of the printer.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="buffer">A buffer that receives the serial number of the printer. The buffer must be large enough to
  /// contain the entire serial number.</param>
  /// <param name="count">The size, in bytes, of the buffer.</param>
  /// <param name="timeout">timeout milliseconds.</param>
  /// <returns>Returns -1 if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", EntryPoint = "CP_Proto_QuerySerialNumber", CallingConvention = CallingConvention.Cdecl)]
  public static extern int __CP_Proto_QuerySerialNumber(
    UIntPtr handle,
    byte[] buffer,
    int count,
    int timeout);

  /// <summary>Sets the system name and serial number of the printer.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="systemName">System name.</param>
  /// <param name="serialNumber">Device serial number.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Proto_SetSystemNameAndSerialNumber(
    UIntPtr handle,
    [MarshalAs(UnmanagedType.LPStr)] string systemName,
    [MarshalAs(UnmanagedType.LPStr)] string serialNumber);

  /// <summary>Sets the bluetooth name and bluetooth password.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="bluetoothName">The bluetooth name.</param>
  /// <param name="bluetoothPassword">The bluetooth password.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Proto_SetBluetoothNameAndPassword(
    UIntPtr handle,
    [MarshalAs(UnmanagedType.LPStr)] string bluetoothName,
    [MarshalAs(UnmanagedType.LPStr)] string bluetoothPassword);

  /// <summary>Sets the PTP basic parameters.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="baudrate">Port baud rate.</param>
  /// <param name="codepage">The character codepage.</param>
  /// <param name="density">Print density.</param>
  /// <param name="asciiFontType">ASCII character font type.</param>
  /// <param name="lineFeed">Line feed setting.</param>
  /// <param name="idleTime">Idle time.</param>
  /// <param name="powerOffTime">Automatic power-off time.</param>
  /// <param name="maxFeedLength">Maximum feed length.</param>
  /// <param name="pageLength">Page length.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Proto_SetPTPBasicParameters(
    UIntPtr handle,
    int baudrate,
    int codepage,
    int density,
    int asciiFontType,
    int lineFeed,
    int idleTime,
    int powerOffTime,
    int maxFeedLength,
    int pageLength);

  /// <summary>Sets the hardware print speed of the printer.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="nSpeed">The print speed.</param>
  /// <returns>Returns zero if successful, or it returns another value if an error occurs.</returns>
  [DllImport("autoreplyprint.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
  public static extern int CP_Settings_Hardware_SetPrintSpeed(UIntPtr handle, int nSpeed);

  /// <summary>Gets the library version.</summary>
  /// <returns>The version number.</returns>
  public static string CP_Library_Version()
  {
    return Marshal.PtrToStringAnsi(AutoReplyPrint.__CP_Library_Version());
  }

  /// <summary>Enumerate the serial ports available on the computer.</summary>
  /// <returns>Th port names. Return null if error occurs.</returns>
  public static string[] CP_Port_EnumCom()
  {
    uint pcbNeeded = 0;
    // Size query first: with a null buffer and a zero length the native call only reports the
    // bytes it needs in pcbNeeded, so the second call can be given a buffer of exactly that size.
    AutoReplyPrint.__CP_Port_EnumCom(null, 0U, ref pcbNeeded);
    // A zero size means there is nothing to list, and the method returns null rather than an empty
    // array. Callers must check for null before iterating.
    if (pcbNeeded != 0U)
    {
      // The buffer is sized from the reported need. If ports appear between the two calls, the
      // second call receives only that many bytes, and its return value and the updated pcbNeeded
      // are not checked.
      byte[] bytes = new byte[pcbNeeded];
      if (bytes != null)
      {
        AutoReplyPrint.__CP_Port_EnumCom(bytes, pcbNeeded, ref pcbNeeded);
        // The names come back separated by null characters, so Split breaks on '\0'.
        // RemoveEmptyEntries drops the trailing terminator
        // and any double null. For example, "COM1\0COM3\0\0" gives ["COM1", "COM3"].
        // Encoding.Default on .NET 5 is UTF-8, so non-ASCII names are read as UTF-8, not in the
        // ANSI code page.
        return Encoding.Default.GetString(bytes).Split('\0', StringSplitOptions.RemoveEmptyEntries);
      }
    }
    return null;
  }

  /// <summary>Enumerate the parallel ports available on the computer.</summary>
  /// <returns>Th port names. Return null if error occurs.</returns>
  public static string[] CP_Port_EnumLpt()
  {
    uint pcbNeeded = 0;
    // This uses the same two-call pattern as CP_Port_EnumCom: first query the size with a null
    // buffer, then fill a buffer of that size.
    AutoReplyPrint.__CP_Port_EnumLpt(null, 0U, ref pcbNeeded);
    if (pcbNeeded != 0U)
    {
      byte[] bytes = new byte[pcbNeeded];
      if (bytes != null)
      {
        AutoReplyPrint.__CP_Port_EnumLpt(bytes, pcbNeeded, ref pcbNeeded);
        // The result is split on '\0' with empty entries dropped. A zero size from the first call
        // returns null instead of an empty array.
        return Encoding.Default.GetString(bytes).Split('\0', StringSplitOptions.RemoveEmptyEntries);
      }
    }
    return null;
  }

  /// <summary>Enumerate the USB ports available on the computer.</summary>
  /// <returns>Th port names. Return null if error occurs.</returns>
  public static string[] CP_Port_EnumUsb()
  {
    uint pcbNeeded = 0;
    // This uses the same two-call pattern as the serial and parallel enumerations. The names
    // returned here are the ones CP_Port_OpenUsb takes.
    AutoReplyPrint.__CP_Port_EnumUsb(null, 0U, ref pcbNeeded);
    if (pcbNeeded != 0U)
    {
      byte[] bytes = new byte[pcbNeeded];
      if (bytes != null)
      {
        AutoReplyPrint.__CP_Port_EnumUsb(bytes, pcbNeeded, ref pcbNeeded);
        // This splits the null-separated list. A zero size from the first call returns null, never
        // an empty array.
        return Encoding.Default.GetString(bytes).Split('\0', StringSplitOptions.RemoveEmptyEntries);
      }
    }
    return null;
  }

  /// <summary>Retrieves the firmware version of the printer associated with the specified handle.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <returns>The printer firmware version, or return null if an error occurs.</returns>
  public static string CP_Printer_GetPrinterFirmwareVersion(UIntPtr handle)
  {
    uint pcbNeeded = 0;
    // The first call, with a null buffer and a zero length, only reports the required size,
    // terminating null included.
    AutoReplyPrint.__CP_Printer_GetPrinterFirmwareVersion(handle, null, 0U, ref pcbNeeded);
    if (pcbNeeded != 0U)
    {
      byte[] bytes = new byte[pcbNeeded];
      if (bytes != null)
      {
        AutoReplyPrint.__CP_Printer_GetPrinterFirmwareVersion(handle, bytes, pcbNeeded, ref pcbNeeded);
        // The length excludes the last byte because pcbNeeded counts the terminating null. For a
        // pcbNeeded of 6, bytes 0–4 are decoded and byte 5, the null, is dropped. This assumes
        // pcbNeeded is at least 1, which the preceding check ensures.
        return Encoding.Default.GetString(bytes, 0, bytes.Length - 1);
      }
    }
    return null;
  }

  /// <summary>Queries the serial number of the printer.</summary>
  /// <param name="handle">The handle to port.</param>
  /// <param name="timeout">timeout milliseconds.</param>
  /// <returns>Returns serial number if successful, or return null if an error occurs.</returns>
  public static string CP_Proto_QuerySerialNumber(UIntPtr handle, int timeout)
  {
    // The buffer is fixed at 256 bytes. A serial number longer than that is limited by the count
    // passed to the native call.
    byte[] buffer = new byte[256];
    // Only -1 counts as failure. On success the buffer is decoded up to its first '\0', which
    // ends the serial number, and Trim() removes whitespace.
    return AutoReplyPrint.__CP_Proto_QuerySerialNumber(handle, buffer, buffer.Length, timeout) != -1 ? Encoding.Default.GetString(buffer).Split('\0')[0].Trim() : null;
  }

  /// <summary>
  /// Each helper below tests one bit of the error status reported by
  /// CP_Printer_GetPrinterStatusInfo or CP_OnPrinterStatusEvent. This one tests bit 0, mask 1.
  /// Several bits can be set at once, so the helpers are independent. For example, a status of 5
  /// (binary 101) makes both CUTTER and NOPAPER true.
  /// </summary>
  public static bool CP_PRINTERSTATUS_ERROR_CUTTER(long error_status)
  {
    return (1L & error_status) != 0L;
  }

  /// <summary>
  /// Bit 1 (mask 2) of the error status.
  /// </summary>
  public static bool CP_PRINTERSTATUS_ERROR_FLASH(long error_status)
  {
    return (2L & error_status) != 0L;
  }

  /// <summary>
  /// Bit 2 (mask 4) of the error status.
  /// </summary>
  public static bool CP_PRINTERSTATUS_ERROR_NOPAPER(long error_status)
  {
    return (4L & error_status) != 0L;
  }

  /// <summary>
  /// Bit 3 (mask 8) of the error status.
  /// </summary>
  public static bool CP_PRINTERSTATUS_ERROR_VOLTAGE(long error_status)
  {
    return (8L & error_status) != 0L;
  }

  /// <summary>
  /// Bit 4 (mask 16) of the error status.
  /// </summary>
  public static bool CP_PRINTERSTATUS_ERROR_MARKER(long error_status)
  {
    return (16L & error_status) != 0L;
  }

  /// <summary>
  /// Bit 5 (mask 32) of the error status.
  /// </summary>
  public static bool CP_PRINTERSTATUS_ERROR_ENGINE(long error_status)
  {
    return (32L & error_status) != 0L;
  }

  /// <summary>
  /// Bit 6 (mask 64) of the error status.
  /// </summary>
  public static bool CP_PRINTERSTATUS_ERROR_OVERHEAT(long error_status)
  {
    return (64L & error_status) != 0L;
  }

  /// <summary>
  /// Bit 7 (mask 128) of the error status.
  /// </summary>
  public static bool CP_PRINTERSTATUS_ERROR_COVERUP(long error_status)
  {
    return (128L & error_status) != 0L;
  }

  /// <summary>
  /// Bit 8 (mask 256). This is the highest error bit tested here.
  /// </summary>
  public static bool CP_PRINTERSTATUS_ERROR_MOTOR(long error_status)
  {
    return (256L & error_status) != 0L;
  }

  /// <summary>
  /// The info-status helpers start at bit 1 (mask 2). No helper here tests bit 0 of the info
  /// status.
  /// </summary>
  public static bool CP_PRINTERSTATUS_INFO_LABELPAPER(long info_status)
  {
    return (2L & info_status) != 0L;
  }

  /// <summary>
  /// Bit 2 (mask 4) of the info status.
  /// </summary>
  public static bool CP_PRINTERSTATUS_INFO_LABELMODE(long info_status)
  {
    return (4L & info_status) != 0L;
  }

  /// <summary>
  /// Bit 3 (mask 8) of the info status.
  /// </summary>
  public static bool CP_PRINTERSTATUS_INFO_HAVEDATA(long info_status)
  {
    return (8L & info_status) != 0L;
  }

  /// <summary>
  /// Bit 4 (mask 16) of the info status.
  /// </summary>
  public static bool CP_PRINTERSTATUS_INFO_NOPAPERCANCELED(long info_status)
  {
    return (16L & info_status) != 0L;
  }

  /// <summary>
  /// Bit 5 (mask 32) of the info status.
  /// </summary>
  public static bool CP_PRINTERSTATUS_INFO_PAPERNOFETCH(long info_status)
  {
    return (32L & info_status) != 0L;
  }

  /// <summary>
  /// Bit 6 (mask 64) of the info status.
  /// </summary>
  public static bool CP_PRINTERSTATUS_INFO_PRINTIDLE(long info_status)
  {
    return (64L & info_status) != 0L;
  }

  /// <summary>
  /// Bit 7 (mask 128) of the info status.
  /// </summary>
  public static bool CP_PRINTERSTATUS_INFO_RECVIDLE(long info_status)
  {
    return (128L & info_status) != 0L;
  }

  /// <summary>
  /// The real-time status from CP_Pos_QueryRTStatus packs four status bytes into one value, lowest
  /// byte first. This helper reads byte 0. The test is inverted: the drawer counts as opened when
  /// bit 2 is clear, so a status of 0 reports the drawer opened. Any status value whose bit 2 is
  /// clear, including 0, reads as an open drawer.
  /// </summary>
  public static bool CP_RTSTATUS_DRAWER_OPENED(long status)
  {
    return (4L & status) == 0L;
  }

  /// <summary>
  /// Byte 0, bit 3. Here a set bit means offline.
  /// </summary>
  public static bool CP_RTSTATUS_OFFLINE(long status)
  {
    return (8L & status) == 8L;
  }

  /// <summary>
  /// Shifting by 8 selects byte 1. For example, 0x0400 &gt;&gt; 8 = 4, so bit 2 of byte 1 is set.
  /// </summary>
  public static bool CP_RTSTATUS_COVERUP(long status)
  {
    return (status >> 8 & 4L) == 4L;
  }

  /// <summary>
  /// Byte 1, bit 3.
  /// </summary>
  public static bool CP_RTSTATUS_FEED_PRESSED(long status)
  {
    return (status >> 8 & 8L) == 8L;
  }

  /// <summary>
  /// Byte 1, bit 5.
  /// </summary>
  public static bool CP_RTSTATUS_NOPAPER(long status)
  {
    return (status >> 8 & 32L) == 32L;
  }

  /// <summary>
  /// Byte 1, bit 6.
  /// </summary>
  public static bool CP_RTSTATUS_ERROR_OCCURED(long status)
  {
    return (status >> 8 & 64L) == 64L;
  }

  /// <summary>
  /// Shifting by 16 selects byte 2. This tests bit 3 of that byte, which is 0x080000 in the full
  /// value.
  /// </summary>
  public static bool CP_RTSTATUS_CUTTER_ERROR(long status)
  {
    return (status >> 16 & 8L) == 8L;
  }

  /// <summary>
  /// Byte 2, bit 5.
  /// </summary>
  public static bool CP_RTSTATUS_UNRECOVERABLE_ERROR(long status)
  {
    return (status >> 16 & 32L) == 32L;
  }

  /// <summary>
  /// Byte 2, bit 6.
  /// </summary>
  public static bool CP_RTSTATUS_DEGREE_OR_VOLTAGE_OVERRANGE(long status)
  {
    return (status >> 16 & 64L) == 64L;
  }

  /// <summary>
  /// Shifting by 24 selects byte 3. This tests bit 3 of that byte, which is 0x08000000 in the full
  /// value.
  /// </summary>
  public static bool CP_RTSTATUS_PAPER_NEAREND(long status)
  {
    return (status >> 24 & 8L) == 8L;
  }

  /// <summary>
  /// Byte 3, bit 2.
  /// </summary>
  public static bool CP_RTSTATUS_PAPER_TAKEOUT(long status)
  {
    return (status >> 24 & 4L) == 4L;
  }

  /// <summary>
  /// Moves the width factor into bits 8–11 of a label text style, above the style flags in bits 0–3
  /// and the rotation values in bits 4–5. Combine with | , for example BOLD | ROTATION_90 |
  /// WIDTH_ENLARGEMENT(2) = 1 | 16 | 512 = 529. The value is not masked, so n above 15 spills into
  /// the height field.
  /// </summary>
  public static int CP_LABEL_TEXT_STYLE_WIDTH_ENLARGEMENT(int n)
  {
    return n << 8;
  }

  /// <summary>
  /// Moves the height factor into bits 12 and up. For example, HEIGHT_ENLARGEMENT(1) = 4096. The
  /// value is not masked, so a negative n sets high bits.
  /// </summary>
  public static int CP_LABEL_TEXT_STYLE_HEIGHT_ENLARGEMENT(int n)
  {
    return n << 12;
  }
}
}
