/// <summary>
/// Subclass of BaseUserCtrl whose load handler and constructor are empty.
/// </summary>
public class App_UserControls_ucHeaderInclude : BaseUserCtrl {

    protected void Page_Load(object sender, System.EventArgs e) {
    }

    public App_UserControls_ucHeaderInclude() {
    }
}
