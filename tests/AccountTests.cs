/*
 * Drives the account screens with Player commands against App.Server, covering registration,
 * sign-in, logout, server warnings and the mailed-code password reset. Each test opens the account
 * view from a freshly started app, so it begins signed out, while the server's accounts last
 * across tests. Replies take real time rather than stepped time, so every step that waits on the
 * server uses App.Until.
 */
using System;
using System.IO;
using FairyGUI;
using Xunit;

public class AccountTests : AppTest
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own address: the first
    /// eight hex characters of a dashless GUID. A repeated address would reach an account that an
    /// earlier test made on the same server.
    /// </summary>
    readonly string email = Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";

    static void SignIn(string email, string password)
    {
        // Types both fields and taps login in one Do without waiting for the answer; callers then
        // wait with App.Until on the state they expect.
        App.Do("type AccountView/TxtInputID " + email, "type AccountView/TxtInputPW " + password, "tap AccountView/BtnLogin");
    }

    static void OpenAccount()
    {
        App.Start();
        App.Do("tap NewBookShelfView/SysAccount");
        Assert.Equal("AccountView", App.Top);
        Assert.Equal("NotLogin", App.Page("AccountView", "CtrlLoginStatus"));
    }

    [Fact]
    public void ANewEmailRegistersAndSignsInAndGrowsTheAllowanceOnceAndSignsInAgainLater()
    {
        OpenAccount();
        Assert.Equal(Config.InitBookNum, User.getUnlockBookNum());
        SignIn(email, "secret");
        App.Until(() => App.Page("AccountView", "CtrlLoginStatus") == "Logged");
        Assert.Equal("Logged", App.Page("NewBookShelfView/SysAccount", "CtrlAccount"));
        Assert.Equal(email, App.Text("NewBookShelfView/SysAccount/TxtAccount"));
        Assert.Equal(Config.InitBookNum + Config.RegistAddBookNum, User.getUnlockBookNum());

        App.Do("tap AccountView/BtnLogout");
        App.Until(() => App.Page("AccountView", "CtrlLoginStatus") == "NotLogin");
        SignIn(email, "secret");
        App.Until(() => App.Page("AccountView", "CtrlLoginStatus") == "Logged");
        Assert.Equal(Config.InitBookNum + Config.RegistAddBookNum, User.getUnlockBookNum());
        // Splitting the accounts file on the email gives two pieces only when the email appears
        // once. For example, "a,x,b" split on "x" gives "a," and ",b", so the two sign-ins stored
        // a single account.
        Assert.Equal(2, File.ReadAllText(App.Server.AccountsPath).Split(email).Length);
    }

    [Fact]
    public void AWrongPasswordAndAnEmptyEmailShowTheServersWarning()
    {
        OpenAccount();
        SignIn(email, "secret");
        App.Until(() => App.Page("AccountView", "CtrlLoginStatus") == "Logged");
        App.Do("tap AccountView/BtnLogout");
        App.Until(() => !Account.inst.IsLogin());

        SignIn(email, "wrong");
        App.Until(() => App.Page("AccountView", "CtrlWarning") == "isWarning");
        Assert.Equal(Texts.inst.GetText("wrong password"), App.Text("AccountView/TxtWarning"));
        Assert.Equal("NotLogin", App.Page("AccountView", "CtrlLoginStatus"));
        // The ID command ends right after the field path, so the email is typed empty. The warning
        // page is already shown, so the wait below is on its text changing.
        App.Do("type AccountView/TxtInputID ", "tap AccountView/BtnLogin");
        App.Until(() => App.Text("AccountView/TxtWarning") == Texts.inst.GetText("invalid email"));
    }

    [Fact]
    public void AnErrorStatusFromTheServerIsShownAndTheGetCodeButtonComesBack()
    {
        OpenAccount();
        App.Do("tap AccountView/BtnForget", "type AccountForgetPWView/TxtInputID " + email);
        // The login address gets a path the server answers with 404 while the tap and the wait
        // run. It is restored afterwards even if the wait fails.
        App.WithAddressMissing("LoginAddr", () => App.Page("AccountForgetPWView", "CtrlWarning") == "isWarning", "tap AccountForgetPWView/BtnGetCode");
        Assert.Equal(Texts.inst.GetText("network error"), App.Text("AccountForgetPWView/TxtWarning"));
        Assert.True(Player.Find("AccountForgetPWView/BtnGetCode").enabled);
    }

    [Fact]
    public void LoggingOutSignsOutAndTheAccountButtonSaysSo()
    {
        OpenAccount();
        SignIn(email, "secret");
        App.Until(() => App.Page("NewBookShelfView/SysAccount", "CtrlAccount") == "Logged");
        App.Do("tap AccountView/BtnLogout");
        App.Until(() => App.Page("NewBookShelfView/SysAccount", "CtrlAccount") == "NotLogin");
        Assert.False(Account.inst.IsLogin());
        Assert.Equal("", Account.inst.GetToken());
    }

    [Fact]
    public void AMailedCodeChangesThePasswordAndAWrongCodeChangesNothing()
    {
        OpenAccount();
        SignIn(email, "old");
        App.Until(() => Account.inst.IsLogin());
        App.Do("tap AccountView/BtnLogout");
        App.Until(() => !Account.inst.IsLogin());

        App.Do("tap AccountView/BtnForget");
        Assert.Equal(email, App.Text("AccountForgetPWView/TxtInputID"));
        App.Do("tap AccountForgetPWView/BtnGetCode");
        Assert.False(Player.Find("AccountForgetPWView/BtnGetCode").enabled);
        // Waits until the server holds a code for this email and the countdown text exists, so the
        // countdown is timed from there.
        App.Until(() => App.Server.MailedCode(email) != null && App.Text("AccountForgetPWView/TxtCountDown") != null);
        App.Do("wait 2.1");
        Assert.Equal("58s", App.Text("AccountForgetPWView/TxtCountDown"));

        App.Do("type AccountForgetPWView/TxtInputCode 000000", "type AccountForgetPWView/TxtInputPW new", "tap AccountForgetPWView/Btnok");
        App.Until(() => App.Text("AccountForgetPWView/TxtWarning") == Texts.inst.GetText("wrong code"));
        // The server exposes the code it mailed, so after 000000 is refused the test types the
        // real one.
        App.Do("type AccountForgetPWView/TxtInputCode " + App.Server.MailedCode(email), "tap AccountForgetPWView/Btnok");
        App.Until(() => App.Top == "AccountView");

        SignIn(email, "old");
        App.Until(() => App.Page("AccountView", "CtrlWarning") == "isWarning");
        SignIn(email, "new");
        App.Until(() => Account.inst.IsLogin());
    }
}
