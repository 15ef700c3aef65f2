/*
 * Handles JSON requests for the system settings form. ProcessRequestInternal dispatches on the
 * action parameter, and only "save" is accepted; any other value throws.
 */
using System;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class SettingHandler : PageHandler<Model.SysUser>
{
    public override JsonPageResult ProcessRequestInternal(PageContext<Model.SysUser> context)
    {
        string action = context.GetString("action");
        switch (action)
        {
            case "save":
                return Save(context);
        }
        throw new Exception("Invalid Action=" + action);
    }

    private JsonPageResult Save(PageContext<Model.SysUser> context)
    {
        // Runs before any field is read or saved.
        context.CheckRight("1071", Common.FailedOperation.ThrowException);
        string wxProfile = context.GetString("wxProfile");
        string smtpProfile = context.GetString("smtpProfile");
        string smsProfile = context.GetString("smsProfile");
        string cmSegments = context.GetString("cmSegments");
        string cuSegments = context.GetString("cuSegments");
        string ctSegments = context.GetString("ctSegments");
        string gwName = context.GetString("gwName");
        string blackMoContent = context.GetString("blackMoContent");
        // Each of the three profiles is parsed as JSON, and a parse result of null is rejected
        // before anything is saved.
        if (JsonConvert.DeserializeObject<JToken>(wxProfile) == null)
        {
            throw new ArgumentException("WxProfile数据异常");
        }
        if (JsonConvert.DeserializeObject<JToken>(smtpProfile) == null)
        {
            throw new ArgumentException("SmtpProfile数据异常");
        }
        if (JsonConvert.DeserializeObject<JToken>(smsProfile) == null)
        {
            throw new ArgumentException("SmsProfile数据异常");
        }
        // blackMoContent may be empty. Otherwise it may contain only CJK characters in
        // U+4E00–U+9FA5, ASCII letters and digits, '*' and ';'. For example, "abc;d*" passes,
        // while "abc, d" fails on the comma and the space.
        if (!Regex.IsMatch(blackMoContent, "^([\\u4e00-\\u9fa5]|[a-zA-Z0-9]|[*;])+$") && !string.IsNullOrEmpty(blackMoContent))
        {
            throw new ArgumentException("多个上行内容之间用英文分号\" ; \"分割，内容中可以使用通配符\" * \",每个 * 号代表0-10个字符！");
        }
        using (Dao.GwSettingDao dao = new Dao.GwSettingDao())
        {
            dao.Update(wxProfile, smtpProfile, smsProfile, cmSegments, cuSegments, ctSegments, gwName, blackMoContent);
        }
        // Only GwName of the in-memory setting is refreshed, and only after the database update
        // has returned without throwing.
        Const.CurrentSetting.GwName = gwName;
        return new JsonPageResult(true, "系统参数保存成功！");
    }
}
