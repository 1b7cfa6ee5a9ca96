<%@ Control Language="C#" AutoEventWireup="true" Inherits="App_UserControls_ucHeaderInclude" %>
    <meta name="Copyright" content="©2007 Contoso Ltd. All Rights Reserved." />
    <link href="<%= cssPath %>TeamLink.css" type="text/css" rel="stylesheet">
    <link href="<%= cssPath %>Projects.css" type="text/css" rel="stylesheet">
    <script src="<%= scriptPath %>TeamLink.js" type="text/javascript"></script>
