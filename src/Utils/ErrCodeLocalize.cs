using System.Collections.Generic;
using BraroNia.Net;

namespace BraroNia.Utils
{
    public class ErrCodeLocalize
    {
        public static Dictionary<Err, string> err2Message = new Dictionary<Err, string>()
        {
            { Err.ConnectErr,"连接失败，请稍后再尝试"},
            { Err.Success,"成功"},
            { Err.Unknown,"未知错误"},
            { Err.OutOfDate,"超出了有效时间范围，请联系客服人员寻求更多支持"},
            { Err.NotFound,"未找到"},
            { Err.Unreachable,"服务器连接失败，请稍后再试"},
            { Err.TooOften,"该操作过于频繁，请稍后再试"},
            { Err.IsExist,"数据已存在"},
            { Err.Version,"版本不一致"},
            { Err.Parse,"解析错误"},
            { Err.NotConfirmed,"没验证过邮箱的账户"},
            { Err.CantOperate,"不可进行此操作，请联系客服人员以寻求更多支持"},
            { Err.WrongPasswd,"您输入的密码有误, 请重新尝试"},
            { Err.MissNamePasswd,"账号与密码不匹配"},
            { Err.AlreadyFreeze,"您的账号已冻结了"},
            { Err.AccountAlreadyExist,"您输入的账号已存在，请直接登录"},
            { Err.WrongAccount,"您输入的账号格式有误，请输入正确的邮箱格式"},
            { Err.WrongPasswd2,"您输入的密码格式有误，请输入正确格式的密码"},
            { Err.WrongAccountInfo,"注册信息格式有误"},
            { Err.OccupiedByOtherPlatform,"该数据已经被其他平台占用"},
            { Err.OftenBind,"该账号已经存在绑定数据"},
            { Err.NoFreeService,"没有空闲的游戏服务器"},
            { Err.BalanceErr,"中心服务器出错"},
            { Err.LoginErr,"登录服务器出了问题，待会儿再来试试吧"},
            { Err.GateWayErr,"找不到网关"},
            { Err.GameErr,"未找到游戏服务器"},
            { Err.FightErr,"未找到战斗服务器"},
            { Err.ChatErr,"未找到聊天服务器"},
            { Err.FileErr,"未找到文件服务器"},
            { Err.FriendErr,"未找到好友服务器"},
            { Err.PlayerDataErr,"未找到存档服务器"},
            { Err.AssignErr,"未找到分配服务器"},
            { Err.SdkErr,"未找到Sdk服务器"},
            { Err.TokenErr,"令牌验证错误，请联系客服人员以寻求更多支持"},
            { Err.NoArchive,"当前帐号未创建角色"},
            { Err.SignMistake,"签名失败，请联系客服人员以寻求更多支持"},
            { Err.PushPlayerDataErr,"存档上传失败"},
            { Err.ArchiveNotFound,"未找到记录"},
            { Err.AlreadyBound,"当前设备已经绑定了一个账号"},
            { Err.BindLimited,"绑定数量受限"},
            { Err.NotFoundRoleInfo,"未找到该账号的存档信息"},
            { Err.AlreadyCliamed,"已经认领过了"},
            { Err.IllegalPlatform,"平台不匹配"},
            { Err.ServerNotEqual,"所登录的服务器不匹配"},
            { Err.SetGameInfoFailed,"游戏信息设置失败"},
            { Err.NickNameFormatErr,"名称格式错误"},
            { Err.AddNewCharacterFailed,"创建角色失败"},
            { Err.SendEmail,"已尝试发送邮件，请去邮箱查验"},
            { Err.LoginLimited,"登录排队人数过多，请稍后重试"},
            { Err.PhoneNotAuth,"手机号未验证"},
            { Err.EmailNotAuth,"邮箱未验证"},
            { Err.UnableDeliver,"邮件无法送达该邮箱"},
            { Err.WrongEmailFormat,"邮箱格式错误"},
            { Err.AccountNotFound,"账户未找到"},
            { Err.MaxBindTime,"绑定次数已达最大值"},
            { Err.MaxUpdateTime,"修改次数已达最大值"},
            { Err.AccountNotExit,"未找到该账户"},
            { Err.AccountBindCollide,"绑定冲突"},
            { Err.NetExcept,"网络异常，请稍后尝试"},
            { Err.SendTooOften,"发送验证码过于频繁，请稍后尝试"},
            { Err.FunctionClosed,"此功能暂时关闭"},
            { Err.ErrPhoneFormat,"手机号格式错误"},
            { Err.ArchiveError,"云端存档损坏，请联系客服人员以寻求更多支持"},
            { Err.OperateTooOften,"操作频繁，请稍后再试"},
            { Err.ServerException,"服务器异常，请稍后重新登录"},
            { Err.DataValidateErr,"存档完整性校验异常，请稍后重试"},
        };

        public static string GetMessage(Err errCode)
        {
            if (err2Message.ContainsKey(errCode))
            {
                return err2Message[errCode];
            }
            
            return errCode.ToString();
        }
    }
}
