/*
 * Static helpers for an upgrade flow built around a fixed temporary folder. They recreate and
 * delete that folder, locate the downloaded zip and the unzip folder inside it, and check that the
 * upgrade files exist and that an encrypted serial list contains Program._strSerialNo. Other
 * helpers read text files, hash files with SHA-1, end processes by name and report drive sizes.
 * KillProcess, DeleteDirectory, ReadTxtFile and DeleteTempDirectory swallow exceptions, while the
 * other file helpers let IO errors propagate.
 */
using System;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace IxneZa
{
    class PublicClass
    {
        /// <summary>
        /// 强制结束进程
        /// </summary>
        /// <param name="processName"></param>
        static public void KillProcess(string processName)
        {
            try
            {
                //得到所有打开的进程 
                Process[] thisproc = Process.GetProcessesByName(processName);
                //找到需要关闭的程序
                foreach (Process npp in thisproc)
                {
                    // 一个进程结束失败时，继续结束其余进程
                    try
                    {
                        // CloseMainWindow returns false when there is no main window or the close
                        // message cannot be sent, and only then is Kill used. A true result does
                        // not wait for the process to exit.
                        if (npp.CloseMainWindow() == false)
                        {
                            npp.Kill();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 创建虚拟版本文件夹
        /// </summary>
        public static void CreateVersionFile()
        {
            string strPath = @"C:\Intel\temp\";

            // Deleting and then recreating leaves the folder present and empty, discarding any
            // earlier download and unzip output.
            if (Directory.Exists(strPath))
            {
                Directory.Delete(strPath, true);
            }

            if (!Directory.Exists(strPath))
            {
                Directory.CreateDirectory(strPath);
            }
        }

        /// <summary>
        /// 删除文件夹
        /// </summary>
        /// <param name="strPath"></param>
        public static void DeleteDirectory(string strPath)
        {
            try
            {
                // Deletes recursively. A missing folder or a locked file is ignored by the catch.
                DirectoryInfo dir = new DirectoryInfo(strPath);
                dir.Delete(true);
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// 下载版本的压缩包
        /// </summary>
        /// <returns></returns>
        public static string GetVersionTemp()
        {
            string strFilePath = @"C:\Intel\temp\UpdateFile.zip";
            return strFilePath;
        }

        /// <summary>
        /// 删除下载的压缩包
        /// </summary>
        public static void DeleteUpdateFile()
        {
            // File.Delete does nothing when the zip is absent, but it throws when the temp folder
            // itself no longer exists.
            File.Delete(PublicClass.GetVersionTemp());
        }
        
        public static string GetUnZipDirectory()
        {
            string strPath = @"C:\Intel\temp\UnZip\";
            // Creates the unzip folder on demand, so a returned path exists.
            if (!Directory.Exists(strPath))
            {
                Directory.CreateDirectory(strPath);
            }
            return strPath;
        }

        /// <summary>
        /// 检测升级所需文件是否足够
        /// </summary>
        /// <returns></returns>
        public static bool CheckedUpgradeFile()
        {
            // The serial list file sits in Program._strGetDirectoryName, and the upgrade list
            // folder must also exist before it is read.
            string strFileFullPath = Program._strGetDirectoryName + @"\System.Web.dll";
            #region
            if (!Directory.Exists(Program.UpgradeFileListPath))
            {
                return false;
            }

            if (!File.Exists(strFileFullPath))
            {
                return false;
            }

            if (File.Exists(strFileFullPath))
            {
                string DBString = String.Empty;
                StreamReader fileTemp = new StreamReader(strFileFullPath, System.Text.Encoding.Default);
                string fileContent;
                // Lines are concatenated without newlines, so hex wrapped over several lines
                // decrypts as one string.
                while ((fileContent = fileTemp.ReadLine()) != null)
                {
                    DBString += fileContent;
                }
                // A decryption failure yields DecryptSNList's fixed fallback string, so the check
                // then passes only if that string contains the serial.
                DBString = DBEncrypt.DecryptSNList(DBString);
                if (DBString.IndexOf(Program._strSerialNo) == -1) //大小写有区别
                {
                    return false;
                }
            }
            #endregion
            return true;
        }

        public static bool  CheckUpgradeListFile
        {
            get
            {
                // Only checks that the file exists; its content is not read.
                if (!File.Exists(Program.UpgradeFileListTxtPath))               
                  return false;
                else      
                    return true;
            }
        }

        /// <summary>
        /// 读取txt文件
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public static string ReadTxtFile(string strPath)
        {
            string strFileContext = "";
            try
            {
                // A missing file or any read error yields an empty string, so an empty file and a
                // failure look the same. Line breaks are dropped.
                if (File.Exists(strPath))
                {
                    StreamReader fileTemp = new StreamReader(strPath, System.Text.Encoding.Default);
                    string strStreamReader;
                    while ((strStreamReader = fileTemp.ReadLine()) != null)
                    {
                        strFileContext = strFileContext + strStreamReader;                        
                    }
                    fileTemp.Close();
                }
            }
            catch
            {
 
            }

            return strFileContext;
        }

        public static string ComputeSHA1(string fileName)
        {
            string strSHA1 = string.Empty;
            // Returns an empty string when the file is missing, otherwise 40 lowercase hex digits,
            // because SHA-1 produces 20 bytes.
            if (File.Exists(fileName))
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    SHA1 sha1 = SHA1.Create();
                    byte[] sha1Hash = sha1.ComputeHash(fs);
                    sha1.Clear();
                    StringBuilder strBuilder = new StringBuilder();
                    for (int i = 0; i < sha1Hash.Length; i++)
                    {
                        strBuilder.Append(sha1Hash[i].ToString("x2"));
                    }
                    strSHA1 = strBuilder.ToString();
                }
            }
            return strSHA1;
        }

        /// <summary>
        /// 删除temp临时文件
        /// </summary>
        public static void DeleteTempDirectory()
        {
            try
            {
                // Removes the whole temp folder, including the zip and the unzip subfolder. Errors
                // such as locked files are ignored and may leave part of it behind.
                string strDirectory = @"C:\Intel\temp";
                if (Directory.Exists(strDirectory))
                {
                    Directory.Delete(strDirectory, true);
                }                
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获得硬件盘总容量
        /// </summary>
        /// <param name="str_HardDiskName"></param>
        /// <returns></returns>
        public static long GetHardDiskSpace(string str_HardDiskName)
        {
            long totalSize = 0;
            // Callers pass only the drive letter, so "C" becomes "C:\" to match DriveInfo.Name.
            // The comparison is case-sensitive, so "c" matches no drive and 0 is returned.
            str_HardDiskName += ":\\";
            System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
            foreach (System.IO.DriveInfo drive in drives)
            {
                if (drive.Name == str_HardDiskName)
                {
                    // Integer division truncates to whole gibibytes; for example, 500,107,862,016
                    // bytes gives 465.
                    totalSize = drive.TotalSize / (1024 * 1024 * 1024);
                }
            }
            return totalSize;
        }

        /// <summary>
        /// 获得硬件盘剩余空间
        /// </summary>
        /// <param name="str_HardDiskName"></param>
        /// <returns></returns>
        public static long GetHardDiskFreeSpace(string str_HardDiskName)
        {
            long freeSpace = 0;
            str_HardDiskName = str_HardDiskName + ":\\";
            System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
            foreach (System.IO.DriveInfo drive in drives)
            {
                if (drive.Name == str_HardDiskName)
                {
                    // Truncates the same way. TotalFreeSpace counts all free space on the drive,
                    // ignoring per-user quotas, unlike AvailableFreeSpace.
                    freeSpace = drive.TotalFreeSpace / (1024 * 1024 * 1024);
                }
            }
            return freeSpace;
        }

    }
}
