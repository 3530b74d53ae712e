/*
 * Passes file operations to the engine. Each method stores its arguments under fixed keys in
 * SEEngineMethodParameters and calls EngineApp.InvokeMethod with an ActiveStorage method,
 * converting the string that comes back. Semicolons in text are swapped for a placeholder on the
 * way out and restored on the way in. Binary data travels as Base64. GetFullPath skips the engine
 * when the app is not the ebook host.
 */
using System;

namespace Telsadex.Ebook
{
    public class SEStorage
    {
        public SEStorage(SEApp seApp)
        {
            this.seApp = seApp;
        }

        SEApp seApp;

        /// <summary>
        /// Null passes through unchanged. "a;b" becomes "a__telsadex__semicolon__b", and DecodeText
        /// reverses it.
        /// </summary>
        public static string EncodeText(string text)
        {
            if (text == null)
            {
                return null;
            }
            // Encode and Decode must be the same.
            return text.Replace(";", "__telsadex__semicolon__");
        }

        public static string DecodeText(string text)
        {
            if (text == null)
            {
                return null;
            }
            // Encode and Decode must be the same.
            return text.Replace("__telsadex__semicolon__", ";");
        }

        /// <summary>
        /// Read on every call, so each operation uses the current EngineApp of seApp.
        /// </summary>
        private SEEngineApp EngineApp { get { return seApp.EngineApp; } }
        
        public string ReadTextFile(string filePath)
        {
            var parameters = new SEEngineMethodParameters();
            parameters["File"] = filePath;
            var text = EngineApp.InvokeMethod(SEEngineMethod.ActiveStorage_ReadTextFile, parameters);
            // Reverses the encoding that SaveTextFile applies.
            return DecodeText(text);
        }

        public void SaveTextFile(string filePath, string text)
        {
            // 65001 is the Windows code page number for UTF-8.
            SaveTextFile(filePath, text, 65001);
        }

        public void SaveTextFile(string filePath, string text, uint codePage)
        {
            var parameters = new SEEngineMethodParameters();
            parameters["File"] = filePath;
            parameters["Text"] = EncodeText(text);
            parameters["CodePage"] = codePage;
            EngineApp.InvokeMethod(SEEngineMethod.ActiveStorage_SaveTextFile, parameters);
        }

        public void SaveBinaryFile(string filePath, byte[] data)
        {
            var parameters = new SEEngineMethodParameters();
            parameters["File"] = filePath;
            // The bytes are sent as Base64 text. ReadBinaryFile decodes the engine's reply the
            // same way.
            parameters["Data"] = Convert.ToBase64String(data);
            EngineApp.InvokeMethod(SEEngineMethod.ActiveStorage_SaveBinaryFile, parameters);
        }

        public byte[] ReadBinaryFile(string filePath)
        {
            var parameters = new SEEngineMethodParameters();
            parameters["File"] = filePath;
            return Convert.FromBase64String(EngineApp.InvokeMethod(SEEngineMethod.ActiveStorage_ReadBinaryFile, parameters));
        }

        /// <summary>
        /// Gets the fullpath.
        /// </summary>
        public string GetFullPath(string filePath)
        {
            var parameters = new SEEngineMethodParameters();
            parameters["File"] = filePath;
            // Outside the ebook host, the path is returned as given and no engine call is made.
            if (!seApp.IsTelsadexEbookHost)
            {
                return filePath;
            }
            return EngineApp.InvokeMethod(SEEngineMethod.ActiveStorage_GetFullPath, parameters);
        }

        public bool FileExists(string filePath)
        {
            var parameters = new SEEngineMethodParameters();
            parameters["File"] = filePath;
            // The engine's string reply is converted to bool through SEConvert.
            return SEConvert.ToBoolean(EngineApp.InvokeMethod(SEEngineMethod.ActiveStorage_FileExists, parameters), false);
        }

        public bool CanWrite(string filePath)
        {
            var parameters = new SEEngineMethodParameters();
            parameters["File"] = filePath;
            return SEConvert.ToBoolean(EngineApp.InvokeMethod(SEEngineMethod.ActiveStorage_CanWrite, parameters), false);
        }

        public void CopyFile(string srcFileName, string desFilePath)
        {
            var parameters = new SEEngineMethodParameters();
            // Uses the keys SrcFile and DesFile, unlike the single File key of the other methods.
            parameters["SrcFile"] = srcFileName;
            parameters["DesFile"] = desFilePath;
            EngineApp.InvokeMethod(SEEngineMethod.ActiveStorage_CopyFile, parameters);
        }

        public void DeleteFile(string filePath)
        {
            var parameters = new SEEngineMethodParameters();
            parameters["File"] = filePath;
            EngineApp.InvokeMethod(SEEngineMethod.ActiveStorage_DeleteFile, parameters);
        }

        public string TempFolder
        {
            get
            {
                // Asks the engine on every access, passing no parameters. Nothing is cached.
                return EngineApp.InvokeMethod(SEEngineMethod.ActiveStorage_GetTempFolder, null);
            }
        }
    }
}
