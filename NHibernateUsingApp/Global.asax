<%@ Application Codebehind="Global.asax.cs" Inherits="NHibernateUsingApp.MvcApplication" Language="C#" %>
