/*
 * Entry point and shared static state for a firmware-update window. Main loads the language table
 * and sets debug mode from the host name. It then splits one command-line argument into nine
 * fields, stores them in static fields and builds the binary and version file paths under the
 * program path before running frmFirmware. Most other members read those statics, so Main must
 * fill them first. Translation helpers normalize text with MakeKey and look it up in
 * LanguageDictionary, walking control trees recursively. The remaining members give upgrade
 * folders, restart the main program, and check, read or delete the firmware files.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text; 

namespace IxneZa
{ 
    static class Program
    {
        /// <summary>
        /// 多国语言字典，key值为中文，value值为指定的多国语言；
        /// </summary>
        public static Dictionary<string, string> LanguageDictionary;
        /// <summary>
        /// Characters that MakeKey trims from both ends of a text, so "Save:" and "save" give the
        /// same key.
        /// </summary>
        private static char[] __arrCharToRemove = new char[] { ' ', ':', '.', '?', '!', '*' };
        public static string _strKey = "ABCDEFG";

        public static string ImageFileName = string.Empty;
        public static string ImagePwd = string.Empty;

        public enum ProductType : int
        {
            International = 0,
            China = 1
        }
        /// <summary>
        /// Set only in Main, and only when the argument has nine fields.
        /// </summary>
        public static ProductType mdProductType;
        public static string strBittingPath = string.Empty;
        public static string _strGetDirectoryName = string.Empty;

        public static bool bDebug = false;
        /// <summary>
        /// GetTranslationOf uses the dictionary only when this is 0; any other value returns text
        /// unchanged.
        /// </summary>
        public static int _nLanguage = 0;     //默认英文

        #region 外部参数
        public static string _strLicense = "";
        public static string _strUserName = "";
        public static string _strPwd = "";
        public static string _strSerialNo = "";
        public static string _strVersion = "";
        public static string _strMachineTypeNew = "";
        public static string _strProgramPath = "";
        public static string _strPort = "";
        #endregion

        public enum Type_New
        {
            SEC_E9_EN = 1,
            SEC_E9_CN = 2,
            SEC_E9Z_EN = 3,
            SEC_E9Z_CN = 4,
            SEC_E9Pro_EN = 5,
            SEC_E9Pro_CN = 6,
            SEC_E9Car_EN = 7,
            SEC_E9Car_CN = 8,
            SEC_E9Bluetooth_EN = 9,
            SEC_E9Bluetooth_CN = 10,
            SEC_E9ZB_EN = 11,
            SEC_E9ZB_CN = 12,
            SEC_E9Plus_EN = 13,
            SEC_E9Plus_CN = 14,
            SEC_E9Usb_EN = 15,
            SEC_E9Usb_CN = 16,
            SEC_E9zUsb_EN = 17,
            SEC_E9zUsb_CN = 18,
            SEC_Tigershark2 = 21
        }

        //=================================
        public static string strIAPFile = "";
        public static string strAPPFile = "";
        public static string strFirmwareFile = "";

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [MTAThread]
        static void Main(string[] args)
        {
            LanguageDictionary = new Dictionary<string, string>();
            LoadMultilingualDictionary();

            string _hostName = System.Net.Dns.GetHostName();
            // Both sides are lowered, so the host-name match ignores case; either match turns on
            // bDebug.
            if (_hostName.ToLower() == "buildserver.example".ToLower() || _hostName.ToLower() == "devbox.example".ToLower())
            {
                bDebug = true;
            }

            // Any exception is swallowed and the process ends silently. This covers no argument
            // (args[0] throws), a non-numeric language field in int.Parse, or an exception from
            // the form.
            try
            {
                string _strArgument = args[0];        // 参数
                // The fields, in order, are language, license, user name, password, serial,
                // version, machine type, program path and port. Any count other than nine skips
                // the form and exits.
                string[] _arrStrArgument = _strArgument.Split(new char[] { '￡' });
                if (_arrStrArgument.Length == 9)
                {
                    _nLanguage = int.Parse(_arrStrArgument[0]);
                    _strLicense = _arrStrArgument[1];
                    _strUserName = _arrStrArgument[2];
                    _strPwd = _arrStrArgument[3];
                    _strSerialNo = _arrStrArgument[4];
                    _strVersion = _arrStrArgument[5];
                    _strMachineTypeNew = _arrStrArgument[6];
                    _strProgramPath = _arrStrArgument[7];
                    _strPort = _arrStrArgument[8];

                    mdProductType = ProductType.International;

                    _strGetDirectoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase).Replace("file:\\", "");

                    // Plain concatenation expects a program path without a trailing backslash:
                    // "D:\Prog" gives "D:\Prog\bin\IAP.bin".
                    strIAPFile = _strProgramPath + "\\bin\\IAP.bin";
                    strAPPFile = _strProgramPath + "\\bin\\APP.bin";
                    strFirmwareFile = _strProgramPath + "\\bin\\ver.ini";

                    // Blocks until the form closes, then Main returns.
                    Application.Run(new frmFirmware());
                }
                else
                {
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Adds no entries, so the dictionary stays empty and every lookup falls back to the
        /// original text.
        /// </summary>
        public static bool LoadMultilingualDictionary()
        {
            return true;
        }

        /// <summary>
        /// Empty text or a null dictionary returns the input. Otherwise the text is normalized by
        /// MakeKey and the mapped value is returned, or the original text when the key is absent.
        /// </summary>
        public static string GetTranslationOf(string sText)
        {
            if (_nLanguage != 0)
            {
                return sText;
            }
            else
            {
                if (sText == "" || LanguageDictionary == null)
                {
                    return sText;
                }
                else
                {
                    string sFlag;
                    string sKey = MakeKey(sText);
                    if (!LanguageDictionary.ContainsKey(sKey))
                    {
                        sFlag= sText;
                    }
                    else
                    {
                        sFlag = LanguageDictionary[sKey];
                    }
                    return sFlag;
                }
            }
        }

        /// <summary>
        /// Example: " Open file: " becomes " OPEN FILE: ", then "OPEN FILE"; only the ends are
        /// trimmed, inner spaces and punctuation stay.
        /// </summary>
        private static string MakeKey(string sKey)
        {
            sKey = sKey.ToUpper();
            sKey = sKey.TrimStart(__arrCharToRemove);
            sKey = sKey.TrimEnd(__arrCharToRemove);

            return sKey;
        }

        /// <summary>
        /// 设置指定窗体的多国语言；
        /// </summary>
        /// <param name="frm"></param>
        public static void SetLanguageOf(Form frm)
        {
            // Each top-level control goes to the private overload, which recurses through its
            // children.
            foreach (Control ctl in frm.Controls)
            {
                SetLanguageOf(ctl);
            }
        }

        /// <summary>
        /// 设置组件的语言；
        /// </summary>
        /// <param name="cnt"></param>
        private static void SetLanguageOf(Control cnt)
        {
            // Children are translated before the control itself.
            foreach (Control ctl in cnt.Controls)
            {
                SetLanguageOf(ctl);
            }

            string strKey;
            string strTemp;
            if (cnt.Text != "")
            {
                strKey = MakeKey(cnt.Text);
                if (LanguageDictionary.ContainsKey(strKey))
                {
                    strTemp = LanguageDictionary[strKey];
                    // A null or empty mapped value leaves the text as it was.
                    if (strTemp != null && strTemp != "")
                    {
                        // Only spaces are trimmed here, so punctuation is part of the replaced
                        // span. For "  Save: " the span "Save:" is replaced, keeping the outer
                        // spaces.
                        strKey = cnt.Text.TrimStart(new char[] { ' ' }).TrimEnd(new char[] { ' ' });
                        cnt.Text = cnt.Text.Replace(strKey, strTemp);
                    }
                }
            }
        }

        /// <summary>
        /// 升级文件的由这个路径去更新覆盖
        /// </summary>
        public static string UpgradeFileListPath
        {
            // Built from _strGetDirectoryName, which is empty until Main sets it, giving the
            // relative "\cut\".
            get { return _strGetDirectoryName + @"\cut\"; }
        }
        /// <summary>
        /// 升级文件的列表文件
        /// </summary>
        public static string UpgradeFileListTxtPath
        {
            get { return _strGetDirectoryName + @"\cut\List.txt"; }
        }
        /// <summary>
        /// 升级服务器下载过来的升级压缩文件文件保存目录
        /// </summary>
        public static string UpgradeFileTempPath
        {
            // Creates the folder on every read where it is missing; UpgradeFileTempZipPath reads
            // this too, so it also creates the folder.
            get {
                string strPath = "C:\\Intel\\temp\\";
                if (!Directory.Exists(strPath))
                    Directory.CreateDirectory(strPath);
                return strPath; }
        }
        /// <summary>
        /// 升级服务器下载过来的升级压缩文件文件解压到临时的目录
        /// </summary>
        public static string UpgradeFileTempUnZipPath
        {
            get
            {
                string strPath = "C:\\Intel\\temp\\UnZip\\";
                if (!Directory.Exists(strPath))
                    Directory.CreateDirectory(strPath);
                return strPath; }
        }
        /// <summary>
        /// 升级包下载的文件
        /// </summary>
        public static string UpgradeFileTempZipPath
        {
            get { return UpgradeFileTempPath + "UpdateFile.zip"; }
        }
        /// <summary>
        /// 主程序路径
        /// </summary>
        public static string AppMainPath
        {
            // The main executable is expected directly inside _strProgramPath.
            get { return Program._strProgramPath + "\\SECCode.exe"; }
        }

        /// <summary>
        /// 重启动运行主程序
        /// </summary>
        public static void RunMainApp()
        {
            // If the executable is missing, nothing happens and this program keeps running;
            // otherwise it starts it and ends its own message loop.
            if(File.Exists(AppMainPath))
            {
                ProcessStartInfo appmainprogr = new ProcessStartInfo(AppMainPath);
                Process.Start(appmainprogr);
                Application.Exit();
            }
        }

        /// <summary>
        ///  获取程序路径
        /// </summary>
        /// <param name="num">1、通过Process获取 2、通过Environment获取 3、通过Directory获取 4、通过AppDomian获取 5、通过Application获取 6、通过Application获取静态入口点 7、通过AppDomain程序集获取</param>
        /// <returns></returns>
        public static string ApplictionPath(int num)
        {
            // Values 1 to 7 pick a source, and any other value returns null. Cases 2 and 3 give
            // the working directory, which can differ from the executable's folder.
            switch (num)
            {
                //这种方法获取当前进程的可执行文件的路径
                case 1:
                    return Process.GetCurrentProcess().MainModule.FileName;
                case 2:
                    return Environment.CurrentDirectory;
                case 3:
                    return Directory.GetCurrentDirectory();
                case 4:
                    return AppDomain.CurrentDomain.BaseDirectory;
                case 5:
                    return Application.StartupPath;
                case 6:
                    return Application.ExecutablePath;
                case 7:
                    return AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                default:
                    return null;
            }
        }

        /// <summary>
        /// 探测升级文件是否存在
        /// </summary>
        /// <returns></returns>
        public static bool CheckBinFile()
        {
            // True when either binary exists; the version file is not checked.
            if (File.Exists(strIAPFile) || File.Exists(strAPPFile))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static string ReadFirmwareVer()
        {
            string _version = "";
            if (File.Exists(strFirmwareFile))
            {
                // Encoding.Default is the system ANSI code page on .NET Framework. Only the first
                // line is read, so an empty file gives null, while a missing file gives "".
                StreamReader sr1 = new StreamReader(strFirmwareFile, Encoding.Default);
                _version = sr1.ReadLine();
                sr1.Close();
            }
            return _version;
        }

        public static void DeleteBinFile()
        {
            // Files are deleted in order; an exception on one skips the rest and is swallowed.
            try
            {
                if (File.Exists(strIAPFile))
                {
                    File.Delete(strIAPFile);
                }
                if (File.Exists(strAPPFile))
                {
                    File.Delete(strAPPFile);
                }
                if (File.Exists(strFirmwareFile))
                {
                    File.Delete(strFirmwareFile);
                }
            }
            catch
            {

            }
        }

    }
}
