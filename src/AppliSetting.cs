/*
 * Keeps the tool's settings in one shared instance, reached through ins, and saves or restores
 * that instance as XML through XmlSerializer. The serialized public fields hold the chosen index
 * into the list of preverify entries, the list itself and the last .jam path. The load methods
 * replace the shared instance with the one read from disk, so callers should read ins again after
 * loading rather than keep an earlier reference. The .bin pair and the .xml pair differ only in
 * their default path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace PreverifyAndJam
{
    [Serializable()]
    public class AppliSetting
    {
        /// <summary>
        /// Built once from the application's startup folder, giving "&lt;startup&gt;\config.xml"
        /// and "&lt;startup&gt;\config.bin"; static fields are not part of the serialized data.
        /// </summary>
        private static readonly String CONFIG_BASE = 
            Application.StartupPath.ToString() + Path.DirectorySeparatorChar + "config";
        public static readonly String CONFIG_BIN = CONFIG_BASE + ".bin";
        public static readonly String CONFIG_XML = CONFIG_BASE + ".xml";

        private static AppliSetting _ins;
        /// <summary>
        /// Created lazily with default values on first access, so code can use it before, or
        /// without, a successful load.
        /// </summary>
        public static AppliSetting ins
        {
            get
            {
                if (_ins == null)
                    _ins = new AppliSetting();
                return _ins;
            }
        }

        /// <summary>
        /// Index into FilePreverify that follows the combo box selection; it can hold -1 or a stale
        /// value, so the classpath display and the run check it against the list count before
        /// indexing.
        /// </summary>
        public int SlectedPreverify = 0;
        public List<CombData> FilePreverify = new List<CombData>();

        public string FileJam = "";

        private AppliSetting() 
        { 
        }

        // XMLファイルにオブジェクトをシリアライズ
        public static bool SaveToXmlFile(String fileName)
        {
            // fs stays null if the serializer or the stream cannot be created; Close in the
            // finally block then throws, the inner catch handles it, and the method returns false.
            FileStream fs = null;
            bool result = false;
            try
            {
                // XmlSerializerオブジェクトを作成
                XmlSerializer xs = new XmlSerializer(typeof(AppliSetting));
                // 書き込むファイルを開く
                fs = new FileStream(fileName, FileMode.Create);
                // シリアル化し、XMLファイルに保存する
                xs.Serialize(fs, _ins);

                result = true;
            }
            catch
            {
                result = false;
            }
            finally 
            {
                try { fs.Close(); }
                catch { try { fs.Dispose(); } catch { } result = false; }
            }
            return result;

        }
        public static bool SaveToXmlFile()
        {
            return SaveToXmlFile(CONFIG_XML);
        }

        // XMLファイルからオブジェクトをデシリアライズ
        public static bool LoadFromXmlFile(String fileName)
        {
            FileStream fs = null;
            bool result = false;
            try
            {
                // ファイルが存在しているか確認する
                if (!System.IO.File.Exists(fileName))
                {
                    // Returning here still runs the finally block, where Close on the null stream
                    // throws and is caught; the returned value stays false.
                    return false;
                }
                // XmlSerializerオブジェクトを作成
                XmlSerializer xs = new XmlSerializer(typeof(AppliSetting));
                // 読み込むファイルを開く
                fs = new FileStream(fileName, FileMode.Open);
                // XMLファイルから読み込み、逆シリアル化する
                _ins = (AppliSetting)xs.Deserialize(fs);

                result = true;
            }
            catch
            {
                result = false;
            }
            finally
            {
                try { fs.Close(); }
                catch { try { fs.Dispose(); } catch { } result = false; }
            }
            return result;

        }
        public static bool LoadFromXmlFile()
        {
            return LoadFromXmlFile(CONFIG_XML);
        }


        //binファイルにオブジェクトをシリアライズして保存する
        public static bool SaveToBinFile(String fileName)
        {
            FileStream fs = null;
            bool result = false;
            try
            {
                // Uses XmlSerializer too, so the .bin file holds the same XML text as the .xml
                // file under another name.
                XmlSerializer xs = new XmlSerializer(typeof(AppliSetting));
                fs = new FileStream(fileName, FileMode.Create);
                //シリアライズして、ファイルに書き込む
                xs.Serialize(fs, _ins);
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            finally
            {
                try { fs.Close(); }
                catch { try { fs.Dispose(); } catch {} result = false; }
            }
            return result;
        }
        public static bool SaveToBinFile()
        {
            return SaveToBinFile(CONFIG_BIN);
        }

        //binファイルをデシリアライズして、設定オブジェクトを取得する
        public static bool LoadFromBinFile(String fileName)
        {
            FileStream fs = null;
            bool result = false;
            try
            {
                // ファイルが存在しているか確認する
                if (!System.IO.File.Exists(fileName))
                {
                    return false;
                }
                // The shared instance is replaced only when deserialization returns; if it throws,
                // the previous ins is kept and false is returned.
                XmlSerializer xs = new XmlSerializer(typeof(AppliSetting));
                fs = new FileStream(fileName, FileMode.Open);
                //ファイルから読み込み、デシリアライズする
                _ins = (AppliSetting)xs.Deserialize(fs);
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            finally 
            { 
                try { fs.Close(); }
                catch { try { fs.Dispose(); } catch { } result = false; }
            }
            return result;
        }
        public static bool LoadFromBinFile()
        {
            return LoadFromBinFile(CONFIG_BIN);
        }
    }
}
