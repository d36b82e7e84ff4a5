/*
 * A plain record for one upgrade-list entry. Each property reads and writes its private string
 * field with no checks, so every value, count and time included, is text and stays null until set.
 * The fields hold the server location, time, version and file count, plus names from separate
 * lists of modified, deleted, copied, library and restart files and the package and list file
 * names.
 */
using System;

namespace IxneZa
{
    class UpdateListClass
    {
        /// <summary>
        /// 升级文件下载服务器地点
        /// </summary>
        private string _URLAddres;
        private string _UpdateTime;
        private string _Version;
        /// <summary>
        /// 文件个数
        /// </summary>
        private string _FileCout;
        /// <summary>
        /// 修改文件列表中文件名
        /// </summary>
        private string _FileH;
        /// <summary>
        /// 删除文件列表中文件名
        /// </summary>
        private string _FileF;
        /// <summary>
        /// 复制文件列表，运行文件文件名
        /// </summary>
        private string _FileC;
        /// <summary>
        /// 动态库文件列表，动态库文件文件名
        /// </summary>
        private string _FileD;
        /// <summary>
        /// 重启运行文件列表 中文件名
        /// </summary>
        private string _FileE;
        private string _FilePC;
        /// <summary>
        /// 升级包文件名 
        /// </summary>
        private string _UpdateFile_FileName;
        /// <summary>
        /// 升级列表文件名
        /// </summary>
        private string _UpdateFile_HFileName;

        public string URLAddres
        {
            get { return _URLAddres; }
            set { _URLAddres = value; }
        }

        public string UpdateTime
        {
            get { return _UpdateTime; }
            set { _UpdateTime = value; }
        }

        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        /// <summary>
        /// Stored as text, so nothing checks that the count is numeric.
        /// </summary>
        public string FileCout
        {
            get { return _FileCout; }
            set { _FileCout = value; }
        }

        public string FileH
        {
            get { return _FileH; }
            set { _FileH = value; }
        }

        public string FileF
        {
            get { return _FileF; }
            set { _FileF = value; }
        }

        public string FileC
        {
            get { return _FileC; }
            set { _FileC = value; }
        }

        public string FileD
        {
            get { return _FileD; }
            set { _FileD = value; }
        }

        public string FileE
        {
            get { return _FileE; }
            set { _FileE = value; }
        }

        public string FilePC
        {
            get { return _FilePC; }
            set { _FilePC = value; }
        }

        /// <summary>
        /// The package name and the list file name are kept in separate fields and never derived
        /// from each other.
        /// </summary>
        public string UpdateFile_FileName
        {
            get { return _UpdateFile_FileName; }
            set { _UpdateFile_FileName = value; }
        }


        public string UpdateFile_HFileName
        {
            get { return _UpdateFile_HFileName; }
            set { _UpdateFile_HFileName = value; }
        }
    }
}
