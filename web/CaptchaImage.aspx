<%@ Page Language="C#" AutoEventWireup="true" Inherits="CaptchaImage" %>
