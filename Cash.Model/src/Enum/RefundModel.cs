using System;

namespace Cash.Model.Enum
{
    /// <summary>
    /// How a refund is authorised: by service password or by verification code.
    /// </summary>
    public enum RefundModel
    {
        /// <summary>
        /// 服务密码退款
        /// </summary>
        ServicePwd=1,
        /// <summary>
        /// 验证码退款
        /// </summary>
        VerCode=2
    }
}
