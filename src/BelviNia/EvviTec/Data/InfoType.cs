/*
 * Turns a config key into a Chinese display label using fixed exact, case-sensitive string
 * matches; an unknown key returns the key itself and logs a warning.
 */
namespace BelviNia.EvviTec.Data
{
    public class InfoType
    {
        public static string GetInfoTypeName(string key) {
            string tName = null;
            if (key == "ChannelId")  {
                tName = "渠道标记";
            }else if (key == "ChannelCN"){
                tName = "渠道名";
            }else if(key == "Platform"){
                tName = "平台";
            }else if (key == "ProductName")
                tName = "产品名";
            else if (key == "BundleId")
                tName = "包名";
            else if (key == "BundleVersion")
                tName = "版本号";
            else if (key == "ShortBundleVersion")
                tName = "短版本号";
            else if (key == "BundleVersionCode")
                tName = "版本数";
            else if (key == "Icon")
                tName = "Icon图标";
            else if (key == "Splash")
                tName = "闪屏图片";
            else if (key == "DefineSymbol")
                tName = "宏定义";
            else if (key == "AndroidLib")
                tName = "SDK路径";
            else if (key == "MetaDataX")
                tName = "MetaData参数";
            else
            {
                tName = key;

				// A null key fails every match, so it returns null and the warning is formatted
				// with an empty name.
				UnityEngine.Debug.LogWarning(string.Format("没有设置 {0} 的中文名", key));
            }
            return tName;
        }
    }
}
