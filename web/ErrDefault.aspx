<%@ Page Language="C#" Theme="ThemeDefault" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Error</title>
</head>
<body>
<div class="mainPage">
    <p class="ErrMsg">The page you requested could not be completed. The link may be invalid or already used.</p>
    <p><a href="Login.aspx">Return to the Login page</a></p>
</div>
</body>
</html>
