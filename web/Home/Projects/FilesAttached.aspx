<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Projects_FilesAttached" %>
