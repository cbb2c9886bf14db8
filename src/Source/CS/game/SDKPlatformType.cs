/// <summary>
/// Names the SDK platforms the code can select between; the first member has value 0 and is the
/// default of SDKPlatform.CUR_PLATFORM.
/// </summary>
public enum SDKPlatformType
{
    yijie, uc, baidu, XyzzBaidu, ljapp, Quick, QQ, XyzzQQ, CyQQ, LxQQ, LsyQQ, syg, TanWan, TanWanDW, TanWanMS, TanWan51,
    LeWan, huawei, OPPO, mumayi, EFun, JjEfun, shenqi, WeiUU, yyw, zhidian, junhai, ZSY, FeiYue, QuXun, easou, mi, qihoo,
    Vivo, YY, dayu, JiuBang
}
