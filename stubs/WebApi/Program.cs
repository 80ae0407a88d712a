// Stand-in for the organisation's Web API, where Global.WebApiUrl points by default.
WebApi.Start("http://localhost:5000").WaitForShutdown();
