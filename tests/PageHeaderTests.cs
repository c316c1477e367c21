/*
 * Checks PageHeader's icons and rendered HTML. The rendering tests build configuration from an
 * in-memory dictionary, register it through ServiceLocator with ConfigurationLocator from the
 * example program, set inputs by display name and compare the exact markup. The locator provider
 * is process-wide, and each rendering test replaces it with its own settings before creating the
 * question.
 */
using CommonServiceLocator;
using GALTAVIO.CustomQuestion;
using Intelledox.QAWizard;
using Microsoft.Extensions.Configuration;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class PageHeaderTests
{
    /// <summary>
    /// Inputs whose names are absent from valuesByInputName stay unset, and keys that match no
    /// input name are ignored.
    /// </summary>
    private static string WriteHtml(Dictionary<string, string> settings, Dictionary<string, string> valuesByInputName)
    {
        var appConfig = new ConfigurationBuilder().AddInMemoryCollection(settings).Build();
        ServiceLocator.SetLocatorProvider(() => new ConfigurationLocator(appConfig));
        var question = new PageHeader();
        var props = new CustomQuestionProperties();
        foreach (var input in question.GetAvailableInputs().Where(i => valuesByInputName.ContainsKey(i.Name)))
        {
            props.SetInputValue(input.Id, valuesByInputName[input.Name]);
        }
        var writer = new StringWriter();
        question.WriteHtml("q1", props, writer);
        return writer.ToString();
    }

    [Fact]
    public void IconsAreTheEmbeddedPngsOfTheirSize()
    {
        var question = new PageHeader();
        foreach (var (png, size) in new[] { (question.Icon16x16Png, 16), (question.Icon48x48Png, 48) })
        {
            // Every PNG starts with the byte 0x89 followed by the letters P, N, G.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4));
            // A PNG stores its width big-endian in bytes 16 to 19. Reading only the low two bytes
            // is enough for widths under 65536; for example, 0x00 and 0x30 give 48.
            Assert.Equal(size, png[18] << 8 | png[19]);
        }
    }

    [Fact]
    public void WritesTheScriptTagAndTheEscapedCallInOrder()
    {
        var html = WriteHtml(new Dictionary<string, string> { ["generateanddownload:baseurl"] = "https://forms.test" },
            new Dictionary<string, string> { ["Amendment Status"] = "Draft", ["Form Name"] = "O'Neil <permit>", ["Amendment Number"] = "2", ["Form Description"] = "Use of land" });

        Assert.Equal("<script type='text/javascript' src='https://forms.test/Produce/scripts/CommonExtension.js'></script>"
            + "<script type='text/javascript'>ShowHeaderWithProjectName('O\\u0027Neil \\u003cpermit\\u003e','Use of land','Draft','2');</script>", html);
    }

    [Fact]
    public void WithoutSettingOrInputsThePathStartsAtProduceAndTheCallGetsEmptyStrings()
    {
        // With empty settings, the base URL contributes nothing before /Produce.
        var html = WriteHtml(new Dictionary<string, string>(), new Dictionary<string, string>());

        Assert.Equal("<script type='text/javascript' src='/Produce/scripts/CommonExtension.js'></script>"
            + "<script type='text/javascript'>ShowHeaderWithProjectName('','','','');</script>", html);
    }
}
