/*
 * Sends two firmware images, IAP and APP, to a device over a serial port. Both images are split
 * into numbered blocks of at most 256 bytes when they are loaded. The transfer is driven by the
 * device's text replies. serialPort1_DataReceived reads each reply on the port's event thread and
 * only records the next step: it sets TimerStateTemp and raises nTimerState to 1. On the UI
 * thread, timer1_Tick picks up that flag and does the write (a command word, one block, or EOT).
 * The IAP image goes first. After its final "OK04", the APP image follows, and the form then
 * closes itself.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

using System.Threading;
using System.IO.Ports;
using System.Text;
using System.Collections.Generic;

namespace IxneZa
{
    public partial class frmFirmware : Form
    {
        /// <summary>
        /// Raw bytes of the IAP file. This is null until LoadKPFile reads a file. An array of one
        /// byte or less counts as absent when the upgrade starts.
        /// </summary>
        private byte[] bIAP = null;
        private byte[] bAPP = null;
        /// <summary>
        /// Zero-based position in arrKP of the block that is sent on the next tsKPData tick. It
        /// only moves forward on an "OK06" reply. It goes back to 0 on "OK04" or on a rejected
        /// request.
        /// </summary>
        private int nKPIndex = 0;
        private int nKAIndex = 0;
        /// <summary>
        /// Written as byte 0 of every block packet built in LoadKPFile and LoadKAFile.
        /// </summary>
        private byte nSOH = 0x01;
        private byte nSTX = 0x02;
        /// <summary>
        /// Sent as a single byte on its own once the device has acknowledged the last block of an
        /// image.
        /// </summary>
        private byte nEOT = 0x04;
        private byte nACK = 0x06;
        private byte nNACK = 0x15;
        private byte nCAN = 0x18;
        private byte nC = 0x43;
        private byte nCTRLZ = 0x1A;
        /// <summary>
        /// Holds one byte[] packet per IAP block, in file order. Index 0 is block number 1.
        /// </summary>
        private ArrayList arrKP = new ArrayList();
        /// <summary>
        /// The APP counterpart of arrKP. Each packet sits in KAClass.byObj.
        /// </summary>
        private List<KAClass> lstKAClass = new List<KAClass>();
        private byte[] crc32;
        private byte[] checkSum;
        private byte[] firmwareLength;
        private uint crc_function = 0xedb88320;
        /// <summary>
        /// A one-shot hand-off flag shared by the serial thread and the timer. A value of 1 means
        /// TimerStateTemp holds an action waiting for the next tick. The tick sets it back to 0
        /// before acting, so each queued action is carried out once. Setting it to 0 elsewhere
        /// cancels whatever is pending.
        /// </summary>
        private int nTimerState = 0;
        /// <summary>
        /// Holds the result of DataClass.ByteToHexStr on the bytes of the latest reply. It is
        /// overwritten on every DataReceived event.
        /// </summary>
        private string strSerialPortTxt = "";
        /// <summary>
        /// Timer状态
        /// </summary>
        public enum TimerState
        { 
            /// <summary>
            /// The tick does nothing.
            /// </summary>
            tsNone,
            /// <summary>
            /// The tick writes the text "KP", which asks the device to begin the IAP transfer.
            /// </summary>
            tsKP,
            /// <summary>
            /// The tick waits 2 s and then writes the text "KA", which asks the device to begin the
            /// APP transfer.
            /// </summary>
            tsKA,
            /// <summary>
            /// The tick writes the IAP packet at nKPIndex and updates the progress bar and the
            /// block list.
            /// </summary>
            tsKPData,
            /// <summary>
            /// The tick writes the APP packet at nKAIndex and updates the progress bar and the
            /// block list.
            /// </summary>
            tsKAData,
            /// <summary>
            /// KP结束
            /// </summary>
            tsKPEnd,
            /// <summary>
            /// KA结束
            /// </summary>
            tsKAEnd
        }
        /// <summary>
        /// 升级类型
        /// </summary>
        private enum UpdateDataType 
        {
            /// <summary>
            /// 默认未知
            /// </summary>
            None,
            /// <summary>
            /// KP，IAP固件升级
            /// </summary>
            KP,
            /// <summary>
            /// KA，APP固件升级
            /// </summary>
            KA
        }
        /// <summary>
        /// The maximum number of data bytes per block. Every full block carries exactly this many
        /// bytes, and only the last block of a file can be shorter.
        /// </summary>
        private int nSize = 256;
        /// <summary>
        /// The action the next tick performs when nTimerState is 1.
        /// </summary>
        private TimerState TimerStateTemp;
        /// <summary>
        /// Tells the reply parser whether "OK06" and "OK04" apply to the IAP image or the APP
        /// image. It starts as None and is set by replies or by the OK04 hand-over from IAP to APP.
        /// </summary>
        private UpdateDataType upType;

        public frmFirmware()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both session state values are reset here. Images are loaded only when the remembered
        /// paths still point to existing files, so either image can stay null.
        /// </summary>
        private void frmFirmware_Load(object sender, EventArgs e)
        {
            TimerStateTemp = TimerState.tsNone;
            upType = UpdateDataType.None;
            GetComList();

            if (File.Exists(Program.strIAPFile))
            {
                txtIAPPath.Text = Program.strIAPFile;
                LoadKPFile();
            }
            if (File.Exists(Program.strAPPFile))
            {
                txtAPPPath.Text = Program.strAPPFile;
                LoadKAFile();
            }
            // Opens the port straight away with the remembered name selected in GetComList. The
            // Open Port button starts hidden, so this is the normal way the port gets opened. If
            // opening fails, the catch in btnOpenProt_Click writes the error into the log.
            this.btnOpenProt_Click(new object(), new EventArgs());
        }

        /// <summary>
        /// 获取串口信息
        /// </summary>
        private void GetComList()
        {
            // Only ports other than COM1 are offered. The comparison ignores case. Key and Value
            // both hold the port name, so SelectedValue can be matched against the remembered
            // name.
            ArrayList arrCom = new ArrayList();

            string[] ports = SerialPort.GetPortNames();

            foreach (string s in ports)
            {
                if (s.ToLower() != "com1".ToLower() )
                {
                    SandData dd = new SandData();
                    dd.Key = s;
                    dd.Value = s;
                    arrCom.Add(dd);
                }
            }

            if (arrCom.Count > 0)
            {
                cmbPortName.DataSource = arrCom;
                cmbPortName.DisplayMember = "Key";
                cmbPortName.ValueMember = "Value";
            }
            else 
            {
                // With no usable port, the list is unbound. OpenCom then receives an empty port
                // name, and opening fails.
                cmbPortName.DataSource = null;
            }
            // This restores the remembered port. If that name is not in the list, the combo box
            // keeps its default selection.
            cmbPortName.SelectedValue = Program._strPort;//回显端口
        }

        /// <summary>
        /// 打开串口
        /// </summary>
        private void OpenCom()
        {
            // The port name comes from the combo box text. Because of this, GetComList must have
            // filled the list before the port is opened.
            this.serialPort1.PortName = this.cmbPortName.Text;
            this.serialPort1.BaudRate = 19200;
            this.serialPort1.DataBits = 8;
            this.serialPort1.StopBits = StopBits.One;
            this.serialPort1.Parity = Parity.None;

            // Reads and writes give up after 100 ms. Open() throws if the port is missing or busy,
            // and that error is left for the caller to handle.
            this.serialPort1.ReadTimeout = 100;
            this.serialPort1.WriteTimeout = 100;
            this.serialPort1.Open();
        }

        /// <summary>
        /// IAP文件加载
        /// </summary>
        private void LoadKPFile()
        {
            // The old image and its packets are cleared first. If the file has vanished, the form
            // is left with no IAP image and no blocks.
            bIAP = null;
            arrKP = new ArrayList();

            // The file is reread from Program.strIAPFile rather than from the text box. Callers
            // therefore set that path before calling this method.
            if (File.Exists(Program.strIAPFile))
            {
                bIAP = File.ReadAllBytes(Program.strIAPFile);
                int nIndex = 0;
                // Worked example: a 600-byte file gives three blocks, starting at offsets 0, 256
                // and 512, with 256, 256 and 88 data bytes. An empty file gives no blocks, and
                // both labels show 0.
                for (int i = 0; i < bIAP.Length; i+=nSize)
                {
                    nIndex++;
                    //数据段
                    byte[] buf = new byte[nSize];
                    int nBuf = 0;
                    // This copies up to nSize bytes starting at offset i. Any part of buf that is
                    // not filled stays zero.
                    for (int j = i; j < bIAP.Length; j++)
                    {
                        buf[nBuf] = bIAP[j];
                        nBuf++;
                        if (nBuf == nSize)
                        {
                            break;
                        }
                    }

                    //命令
                    byte[] b = new byte[9 +nBuf];
                    b[0] = nSOH;
                    byte[] by1 = DataClass.intTobyte(UInt32.Parse(nIndex.ToString()));
                    b[1] = by1[0];
                    b[2] = by1[1];

                    byte[] by2 = DataClass.intTobyte(UInt32.Parse((65535 - nIndex).ToString()));
                    b[3] = by2[0];
                    b[4] = by2[1];

                    byte[] by3 = DataClass.intTobyte(UInt32.Parse(nBuf.ToString()));
                    b[5] = by3[0];
                    b[6] = by3[1];
                    for (int k = 0; k < nBuf; k++)
                    {
                        b[7 + k] = buf[k];
                    }
                    // The checksum is taken over the full nSize-byte buffer, including the zero
                    // padding after a short last block, not only over the nBuf bytes that are
                    // sent.
                    byte[] by4 = DataClass.CheckSum(buf);
                    b[7 + nBuf] = by4[0];
                    b[7 + nBuf + 1] = by4[1];
                    arrKP.Add(b);
                }
                // The page count shows the number of blocks, and the size shows the file length in
                // bytes.
                lbIAPPageSize.Text = arrKP.Count.ToString();
                lbIAPSize.Text = bIAP.Length.ToString();
            }
        }

        /// <summary>
        /// APP文件加载
        /// </summary>
        private void LoadKAFile()
        {
            // This mirrors LoadKPFile for the APP file. The packet layout is identical, and
            // numbering again starts at 1, but each packet is wrapped in a KAClass.
            bAPP = null;
            lstKAClass = new List<KAClass>();

            if (File.Exists(Program.strAPPFile))
            {
                bAPP = File.ReadAllBytes(Program.strAPPFile);
                int nIndex = 0;
                // Worked example: a 256-byte file gives exactly one full block of 265 bytes. A
                // 257-byte file gives a second block that carries 1 data byte, for a packet of 10
                // bytes.
                for (int i = 0; i < bAPP.Length; i += nSize)
                {
                    nIndex++;
                    //数据段
                    byte[] buf = new byte[nSize];
                    int nBuf = 0;
                    for (int j = i; j < bAPP.Length; j++)
                    {
                        buf[nBuf] = bAPP[j];
                        nBuf++;
                        if (nBuf == nSize)
                        {
                            break;
                        }
                    }

                    //命令
                    byte[] b = new byte[9 + nBuf];
                    b[0] = nSOH;
                    byte[] by1 = DataClass.intTobyte(UInt32.Parse(nIndex.ToString()));
                    b[1] = by1[0];
                    b[2] = by1[1];

                    byte[] by2 = DataClass.intTobyte(UInt32.Parse((65535 - nIndex).ToString()));
                    b[3] = by2[0];
                    b[4] = by2[1];

                    byte[] by3 = DataClass.intTobyte(UInt32.Parse(nBuf.ToString()));
                    b[5] = by3[0];
                    b[6] = by3[1];
                    for (int k = 0; k < nBuf; k++)
                    {
                        b[7 + k] = buf[k];
                    }
                    byte[] by4 = DataClass.CheckSum(buf);
                    b[7 + nBuf] = by4[0];
                    b[7 + nBuf + 1] = by4[1];
                    KAClass ka = new KAClass();
                    ka.byObj = b;
                    lstKAClass.Add(ka);
                }
                lbAppPageSize.Text = lstKAClass.Count.ToString();
                lbAppSize.Text = bAPP.Length.ToString();
            }
        }

        /// <summary>
        /// 打开串口
        /// </summary>
        private void btnOpenProt_Click(object sender, EventArgs e)
        {
            try
            {
                // The button toggles the port. When opening fails, the caption becomes 打开串口 and
                // the error goes to the log; nothing is rethrown.
                if (this.serialPort1.IsOpen)
                {
                    this.serialPort1.Close();
                    this.btnOpenProt.Text = "Open Port";
                }
                else
                {
                    this.OpenCom();
                    this.btnOpenProt.Text = "Close Port";
                }
                return;
            }
            catch (Exception ex)
            {
                this.btnOpenProt.Text = "打开串口";
                ShowMessage("打开串口：" + ex.Message, this.rtxtMessage);
                return;
            }
        }

        /// <summary>
        /// 定义委托,显示消息
        /// </summary>
        /// <param name="strMessage">消息</param>
        /// <param name="rext">RichTextBox</param>
        private delegate void SetMessageDelegate(string strMessage, RichTextBox rext);
        /// <summary>
        /// 定义委托,显示进度
        /// </summary>
        /// <param name="totalStep">总步长</param>
        /// <param name="currentStep">当前步长</param>
        private delegate void ShowProgressDelegate(int totalStep, int currentStep);
        /// <summary>
        ///  定义委托,设置Timer属性
        /// </summary>
        private delegate void SetTimerEnabledDelegate(bool b);
        /// <summary>
        ///  定义委托,设置listbox显示
        /// </summary>
        private delegate void SetListBoxDelegate(string str);
        /// <summary>
        /// 定义委托,设置按钮显示
        /// </summary>
        private delegate void SetButonEnabledDelegate(int n);
        /// <summary>
        /// Used by lblTitle_Click to show the hidden port and PX buttons on the UI thread.
        /// </summary>
        private delegate void SetButonVisibleDelegate();
        /// <summary>
        /// Used when the final "OK04" arrives, so that the form is closed on the UI thread.
        /// </summary>
        private delegate void SetExitSystemDelegate();

        /// <summary>
        /// 串口读取
        /// </summary>
        private void serialPort1_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // This handler runs on the serial port's event thread, not the UI thread. Every
            // control update here is therefore posted through BeginInvoke. Protocol progress is
            // only recorded in fields for timer1_Tick to act on.
            string message = string.Empty;
            byte[] metadata = new byte[4096];
            int index = 0;

            try
            {
                byte[] inByte = new byte[4096];
                int count;
                // Each 50 ms pause lets more of the reply arrive. Chunks keep being appended until
                // no bytes are waiting after a pause, so one device reply is normally handled as
                // one message. Each Read takes at most 0xFFF bytes.
                System.Threading.Thread.Sleep(50);

                while ((serialPort1.BytesToRead > 0) &&
                                    (count = serialPort1.Read(inByte, 0, 0xFFF)) != 0)
                {
                    for (int loop = 0; loop < count; ++loop)
                    {
                        metadata[index++] = inByte[loop];
                    }
                    System.Threading.Thread.Sleep(50);
                }
            }
            catch
            {
            }
            metadata[index] = 0;
            byte[] rByte = new byte[index];
            for (int i = 0; i < index; ++i)
            {
                rByte[i] = metadata[i];
            }
            // The same bytes are kept both as hex text and as ASCII text. Newlines are stripped
            // from the ASCII form before the substring tests below.
            this.strSerialPortTxt = DataClass.ByteToHexStr(rByte);
            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
            string strMessage = asciiEncoding.GetString(rByte, 0, index).Replace("\n", "");

            SetMessageDelegate d = new SetMessageDelegate(ShowMessage);
            this.BeginInvoke(d, new object[] { "上行：" + strMessage,this.rtxtMessage });

            // The branches are tried in this order, and only the first match runs. A reply
            // containing "!EX" counts as a rejection unless it also carries "OK04". A rejection
            // resets both block positions and stops the timer, but upType is left as it is.
            if (strMessage.IndexOf("!EX") > -1 && strMessage.IndexOf("OK04") < 0)
            {
                //非法请求，清空编号
                nKPIndex = 0;
                nKAIndex = 0;
                SetTimerEnabledDelegate d1 = new SetTimerEnabledDelegate(SetTimerEnabled);
                this.BeginInvoke(d1, new object[] { false });
            }
            else if (strMessage.IndexOf("!KP") > -1)
            {
                //PX升级回应消息
                upType = UpdateDataType.KP;
                nTimerState = 0;//停止计数
            }
            else if (this.upType == UpdateDataType.KP && strMessage.IndexOf("P") > -1 && nTimerState==0)
            {
                TimerStateTemp = TimerState.tsKPData;
                nTimerState = 1;
            }
            else if (strMessage.IndexOf("!KA") > -1)
            {
                //PX升级回应消息
                upType = UpdateDataType.KA;
                nTimerState = 0;//停止计数
            }
            else if (this.upType == UpdateDataType.KA  && strMessage.IndexOf("A") > -1 && nTimerState==0)
            {
                TimerStateTemp = TimerState.tsKAData;
                nTimerState = 1;
            }
            else if (this.upType == UpdateDataType.KP && strMessage.IndexOf("OK06") > -1)
            {
                // Example with 3 blocks: an OK06 at index 0 or 1 moves on to the next block. An
                // OK06 at index 2, the last block, queues EOT instead.
                if (this.nKPIndex == this.arrKP.Count - 1)
                {
                    TimerStateTemp = TimerState.tsKPEnd;
                    nTimerState = 1;
                }
                else
                {
                    this.nKPIndex++;
                    TimerStateTemp = TimerState.tsKPData;
                    nTimerState = 1;
                }
            }
            else if (this.upType == UpdateDataType.KA && strMessage.IndexOf("OK06") > -1)
            {
                if (this.nKAIndex == this.lstKAClass.Count - 1)
                {
                    TimerStateTemp = TimerState.tsKAEnd;
                    nTimerState = 1;
                }
                else
                {
                    this.nKAIndex++;
                    TimerStateTemp = TimerState.tsKAData;
                    nTimerState = 1;
                }
            }
            else if (this.upType == UpdateDataType.KP && strMessage.IndexOf("OK04") > -1)
            {
                this.nKPIndex = 0;

                if (bAPP != null && bAPP.Length > 1)
                {
                    upType = UpdateDataType.KA;
                    TimerStateTemp = TimerState.tsKA;
                    nTimerState = 1;
                    this.nKAIndex = 0;
                }
                else
                {
                    nTimerState = 0;
                    this.nKAIndex = 0;
                    SetTimerEnabledDelegate d9 = new SetTimerEnabledDelegate(SetTimerEnabled);
                    this.BeginInvoke(d9, new object[] { false });
                    SetButonEnabledDelegate d10 = new SetButonEnabledDelegate(SetButonEnabled);
                    // Mode 1 enables Close and shows the success label. SetExitSystem then closes
                    // the port and the form right away.
                    this.BeginInvoke(d10, new object[] { 1 });

                    this.BeginInvoke(new SetExitSystemDelegate(SetExitSystem));//自动关闭
                }
            }
            else if (this.upType == UpdateDataType.KA && strMessage.IndexOf("OK04") > -1)
            {
                nTimerState = 0;
                this.nKAIndex = 0;
                SetTimerEnabledDelegate d9 = new SetTimerEnabledDelegate(SetTimerEnabled);
                this.BeginInvoke(d9, new object[] { false });
                SetButonEnabledDelegate d10 = new SetButonEnabledDelegate(SetButonEnabled);
                this.BeginInvoke(d10, new object[] { 1 });

                this.BeginInvoke(new SetExitSystemDelegate(SetExitSystem));//自动关闭
            }
            //没有选择固件升级，直接发送 " >"
            else if (this.upType == UpdateDataType.None && strMessage.IndexOf("P") > -1)
            {
                this.upType = UpdateDataType.KP;
                TimerStateTemp = TimerState.tsKPData;
                nTimerState = 1;
            }
            //没有选择固件升级，直接发送 " >"
            else if (this.upType == UpdateDataType.None && strMessage.IndexOf("A") > -1)
            {
                this.upType = UpdateDataType.KA;
                TimerStateTemp = TimerState.tsKAData;
                nTimerState = 1;
            }
        }

        /// <summary>
        /// This runs on the UI thread every 1000 ms while the timer is enabled. It acts only when a
        /// step is queued, so at most one write goes out per interval.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (nTimerState == 1)
            {
                nTimerState = 0;
                switch (TimerStateTemp)
                {
                    case TimerState.tsNone:
                        break;
                    case TimerState.tsKP:
                        serialPort1.Write("KP");
                         SetMessageDelegate d0 = new SetMessageDelegate(ShowMessage);
                         this.BeginInvoke(d0, new object[] { "下行：KP", rtxtMessage });
                        break;
                    case TimerState.tsKA:
                        // This pause blocks the UI thread for 2 s before "KA" is sent.
                        System.Threading.Thread.Sleep(2000);
                        serialPort1.Write("KA");
                         SetMessageDelegate d10 = new SetMessageDelegate(ShowMessage);
                         this.BeginInvoke(d10, new object[] { "下行：KA", rtxtMessage});
                        break;
                    case TimerState.tsKPData:
                        nTimerState = 0;
                        // The index is read at send time. An index moved by the serial thread
                        // therefore takes effect on the next queued tick.
                        byte[] b = (byte[])this.arrKP[this.nKPIndex];
                        serialPort1.Write(b, 0, b.Length);
                         ShowProgressDelegate d3 = new ShowProgressDelegate(ShowProgress);
                         // Invoke is synchronous here, unlike the other calls. The bar shows the
                         // count of blocks sent, so it is full on the final block.
                         this.Invoke(d3, new object[] { this.arrKP.Count, this.nKPIndex + 1 });
                         SetListBoxDelegate d7 = new SetListBoxDelegate(SetListBox);
                         this.BeginInvoke(d7, new object[] { "IAP#" + this.nKPIndex.ToString() });
                        break;
                    case TimerState.tsKAData:
                        nTimerState = 0;
                        byte[] b1 = lstKAClass[nKAIndex].byObj;
                        serialPort1.Write(b1, 0, b1.Length);
                      ShowProgressDelegate d6 = new ShowProgressDelegate(ShowProgress);
                         this.Invoke(d6, new object[] { this.lstKAClass.Count, this.nKAIndex + 1 });
                         // The list shows the zero-based index of the block just sent.
                         SetListBoxDelegate d9 = new SetListBoxDelegate(SetListBox);
                         this.BeginInvoke(d9, new object[] { "APP#" + this.nKAIndex.ToString() });
                        break;
                    case TimerState.tsKPEnd:
                        nTimerState = 0;
                        // EOT is sent on its own. The device's "OK04" reply to it is what ends the
                        // image in serial_DataReceived.
                        byte[] b2 = new byte[1] { this.nEOT };
                        serialPort1.Write(b2, 0, 1);
                        break;
                    case TimerState.tsKAEnd:
                        nTimerState = 0;
                        byte[] b3 = new byte[1] { this.nEOT };
                        serialPort1.Write(b3, 0, 1);
                        break;
                }
            }
        }

        /// <summary>
        /// 强制立即升级
        /// </summary>
        private void btnProgramNow_Click(object sender, EventArgs e)
        {
            if (!serialPort1.IsOpen)
            {
                ShowMessage("串口未打开", this.rtxtMessage);
                return;
            }
            // When no reply has set a mode yet, ">" is written first and then the "KP" or "KA"
            // request is queued. When a mode is already set, the block at the current index for
            // that mode is sent directly.
            if (upType == UpdateDataType.None)
            {
                // ">" is sent first. Then the IAP image is queued ahead of the APP image when both
                // are loaded; the APP image follows after the device reports OK04 for IAP. An
                // image of one byte or less is treated as absent; with neither, the buttons stay enabled.
                serialPort1.Write(">");
                //按照PX50程序的升级的方式，IAP升级结束后，开始APP程序升级
                if (bIAP != null && bIAP.Length > 1)
                {
                    TimerStateTemp = TimerState.tsKP;
                    nTimerState = 1;
                }
                else if (bAPP != null && bAPP.Length > 1)
                {
                    TimerStateTemp = TimerState.tsKA;
                    nTimerState = 1;
                }
                else
                {
                    // This return happens after ">" has been written, but before the buttons are
                    // disabled and the timer is started.
                    return;
                }
            }
            else if (upType == UpdateDataType.KA)
            {
                TimerStateTemp = TimerState.tsKAData;
                nTimerState = 1;
            }
            else if (upType == UpdateDataType.KP)
            {
                TimerStateTemp = TimerState.tsKPData;
                nTimerState = 1;
            }
            // Both buttons stay disabled until the final "OK04" calls SetButonEnabled(1).
            SetButonEnabledDelegate d10 = new SetButonEnabledDelegate(SetButonEnabled);
            this.BeginInvoke(d10, new object[] { 0 });
            SetTimerEnabledDelegate d9 = new SetTimerEnabledDelegate(SetTimerEnabled);
            this.BeginInvoke(d9, new object[] { true });//设置Timer.Enabled属性
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (this.serialPort1.IsOpen)
            {
                this.serialPort1.DiscardInBuffer();
                this.serialPort1.DiscardOutBuffer();
                this.serialPort1.Close();
            }
            this.Close();
        }

        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="strMessage">消息</param>
        /// <param name="rext">RichTextBox</param>
        public void ShowMessage(string strMessage, RichTextBox rext)
        {
            // Each call adds one timestamped line. Once the text grows past 5000 characters, only
            // the last 5000 are kept. The new message is then colored and scrolled into view. Any
            // error is ignored.
            try
            {
                rext.Text = rext.Text + System.DateTime.Now.ToLongTimeString() + "     " + strMessage + "\n";
                rext.Select(0, rext.Text.Length);
                rext.SelectionColor = System.Drawing.Color.Blue;
                if (rext.Text.Length > 5000) { rext.Text = rext.Text.Substring(rext.Text.Length - 5000); }
                // This start position skips the trailing "\n" and selects only the message text of
                // the last line.
                rext.Select(rext.Text.Length - strMessage.Length - 1, strMessage.Length);
                rext.SelectionColor = System.Drawing.Color.Blue;
                rext.Select(rext.TextLength, 0);
                rext.ScrollToCaret();
            }
            catch { }
        }

        /// <summary>
        /// 设置timer1.Enabled属性
        /// </summary>
        public void SetTimerEnabled(bool b)
        {
            try
            {
                this.timer1.Enabled = b;
            }
            catch { }
        }

        /// <summary>
        /// 设置和显示listbox
        /// </summary>
        public void SetListBox(string str)
        {
            try
            {
                this.MessageList.Items.Add(System.DateTime.Now.ToShortTimeString() + " 编号：" + str);
                this.MessageList.SelectedIndex = this.MessageList.Items.Count - 1;
            }
            catch
            { 
            }
        }

        /// <summary>
        /// 显示进度
        /// </summary>
        /// <param name="totalStep">总步长</param>
        /// <param name="currentStep">当前步长</param>
        private void ShowProgress(int totalStep, int currentStep)
        {
            // Maximum is set before Value because Value may not exceed Maximum. For example, with
            // 300 blocks and the default Maximum of 100, setting Value to 101 first would throw.
            ProgressBar.Maximum = totalStep;//进度条现实最大值
            ProgressBar.Value = currentStep;//进度条实时数据
        }

        /// <summary>
        /// 设置按钮显示
        /// </summary>
        /// <param name="n">0,默认显示（disabled），1显示关闭（enabled）</param>
        public void SetButonEnabled(int n)
        {
            try
            {
                // n = 0 locks both buttons while a transfer runs. n = 1 marks the run as finished;
                // Program Now stays disabled, so it cannot be restarted from this form. Other
                // values change nothing.
                if (n == 0)
                {
                    btnProgramNow.Enabled = false;
                    btnClose.Enabled = false;
                }
                else if (n == 1)
                {
                    btnProgramNow.Enabled = false;
                    btnClose.Enabled = true;
                    lblWarning1.Visible = false;
                    lbMessage.Visible = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// 显示串口和 " >" 按钮
        /// </summary>
        public void SetButonVisible()
        {
            try
            {
                btnOpenProt.Visible = true;
                btnPX.Visible = true;
            }
            catch{ }
        }

        /// <summary>
        /// 退出系统
        /// </summary>
        public void SetExitSystem()
        {
            // This is reached only after the last "OK04". It calls Program.DeleteBinFile, then
            // closes the port and the form. Any error is ignored.
            try
            {
                Program.DeleteBinFile();
                this.serialPort1.DiscardInBuffer();
                this.serialPort1.DiscardOutBuffer();
                this.serialPort1.Close();
                this.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// " >" 升级固件，用于PX调试
        /// </summary>
        private void btnPX_Click(object sender, EventArgs e)
        {
            if (!serialPort1.IsOpen)
            {
                ShowMessage("串口未打开", this.rtxtMessage);
                return;
            }
            // This writes only the ">" prompt. Whatever follows is decided by the device's replies
            // through the None-mode branches in serialPort1_DataReceived.
            serialPort1.Write(">");
        }

        /// <summary>
        /// This counts clicks on the title. It is never reset.
        /// </summary>
        private int nNum = 0;
        /// <summary>
        /// 隐藏按钮
        /// </summary>
        private void lblTitle_Click(object sender, EventArgs e)
        {
            nNum++;
            // The buttons are revealed on the sixth click and are made visible again on every
            // click after that.
            if (nNum > 5) 
            {
                BeginInvoke(new SetButonVisibleDelegate(SetButonVisible));
            }
        }

        /// <summary>
        /// 选择IAP-----kp.bin升级文件
        /// </summary>
        private void btnSelectIAPPath_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Title = "选择IAP文件";
            if (openfile.ShowDialog() == DialogResult.OK)
            {
                txtIAPPath.Text = openfile.FileName;
                // The shared path is set before LoadKPFile, because that method reads
                // Program.strIAPFile rather than the text box.
                Program.strIAPFile = openfile.FileName;
                LoadKPFile();
            }
        }

        /// <summary>
        /// 选择APP------ka.bin升级文件
        /// </summary>
        private void btnSelectAPPPath_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Title = "选择APP文件";
            if (openfile.ShowDialog() == DialogResult.OK)
            {
                txtAPPPath.Text = openfile.FileName;
                // As with the IAP file, Program.strAPPFile must be set before LoadKAFile rereads
                // it.
                Program.strAPPFile = openfile.FileName;
                LoadKAFile();
            }
        }
    }
}
