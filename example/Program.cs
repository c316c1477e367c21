// Stand-in for the forms host: its configuration and locator, its designer's listing, and a page with the question.
using CommonServiceLocator;
using GALTAVIO.CustomQuestion;
using Intelledox.QAWizard;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.IO;

// Configuration comes only from environment variables, and the provider registered next returns
// this same root for every lookup, so code that resolves services through ServiceLocator receives
// it.
var appConfig = new ConfigurationBuilder().AddEnvironmentVariables().Build();
ServiceLocator.SetLocatorProvider(() => new ConfigurationLocator(appConfig));

var question = new PageHeader();
Console.Error.WriteLine(question.ExtensionIdentity.Name + " " + question.ExtensionIdentity.Id);
Console.Error.WriteLine("icons: " + question.Icon16x16Png.Length + " and " + question.Icon48x48Png.Length + " bytes");
var props = new CustomQuestionProperties();
var inputs = question.GetAvailableInputs();
// Command-line arguments fill inputs by position. With two arguments, inputs 1 and 2 get them and
// later inputs stay unset. Arguments beyond the input count are ignored.
for (var i = 0; i < inputs.Count; i++)
{
    Console.Error.WriteLine("input " + (i + 1) + ": " + inputs[i].Name + " " + inputs[i].Id);
    if (i < args.Length)
    {
        props.SetInputValue(inputs[i].Id, args[i]);
    }
}

var body = new StringWriter();
question.WriteHtml("q1", props, body);
// The page goes to standard output while all diagnostics above go to standard error, so
// redirecting output captures only the HTML.
Console.WriteLine("<!DOCTYPE html><html><head><meta charset='utf-8'><title>Form</title></head><body>" + body + "</body></html>");

/// <summary>
/// Answers every request, whatever the service type or key, with the one configuration root it was
/// given.
/// </summary>
public class ConfigurationLocator : ServiceLocatorImplBase
{
    private readonly IConfigurationRoot _appConfig;

    public ConfigurationLocator(IConfigurationRoot appConfig)
    {
        _appConfig = appConfig;
    }

    protected override object DoGetInstance(Type serviceType, string key) => _appConfig;

    protected override IEnumerable<object> DoGetAllInstances(Type serviceType) => new object[] { _appConfig };
}
