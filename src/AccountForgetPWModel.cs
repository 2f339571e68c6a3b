/// <summary>
/// Empty model held by the password-reset controller.
/// </summary>
class AccountForgetPWModel : BaseModel
{
    public AccountForgetPWModel() { }
} // AccountForgetPWModel
