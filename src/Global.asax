<%@ Application Inherits="CRMExam.MvcApplication" %>
