/*
 * Logs the raw JSON text, then maps it onto T through LitJson.
 */
using LitJson;

public static class EyeJson
{
    public static T Parse<T>(string _src)
    {
        EyeUtil.Log("EyeJson src = " + _src);
		return JsonMapper.ToObject<T>(_src);
    }
}
