/*
 * Renders a page header as a custom question. It declares four inputs by Guid and reads their
 * values when the page is drawn. It then writes a script tag that loads CommonExtension.js from a
 * configured base URL, followed by an inline call to ShowHeaderWithProjectName that passes the
 * four values escaped as JavaScript string literals. The 16x16 and 48x48 icons are read from
 * embedded resources on each access.
 */
using Intelledox.Extension.CustomQuestion;
using Intelledox.QAWizard;
using Microsoft.Extensions.Configuration;
using Microsoft.Practices.ServiceLocation;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Text;

namespace GALTAVIO.CustomQuestion
{
    internal class IconHelper
    {
        /// <summary>
        /// Reads the named manifest resource of the executing assembly into a byte array sized to
        /// the stream length, using one Read call.
        /// </summary>
        public static byte[] GetResourceBytes(string resourceName)
        {
            byte[] results;
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                results = new byte[stream.Length];
                stream.Read(results, 0, (int)stream.Length);
            }
            return results;
        }
    }

    public class PageHeader: CustomQuestionExtension
    {
        /// <summary>
        /// GetAvailableInputs publishes these four Guids and WriteHtml reads values by the same
        /// Guids, so the two must stay in step.
        /// </summary>
        private Guid _amendmentStatus = new Guid("23C18C01-B617-4678-B355-A014B73E23C6");
        private Guid _formName = new Guid("EA232F27-1D3E-4EB4-AFEA-331A20BC701D");
        private Guid _amendmentNumber = new Guid("aceffe2c-023b-436c-a8a6-cd0ad9a10e04");
        private Guid _formDescription = new Guid("cf55277d-c729-40e5-8728-a7e3aada88b7");

        public override ExtensionIdentity ExtensionIdentity { get; protected set; }
            = new ExtensionIdentity
            {
                Id = new Guid("E7213603-044E-419B-B00E-92205B378E74"),
                Name = "Page Header Question"
            };

        public override byte[] Icon16x16Png => IconHelper.GetResourceBytes("PageHeaderCustomQuestion.Question16.png");

        public override byte[] Icon48x48Png => IconHelper.GetResourceBytes("PageHeaderCustomQuestion.Question48.png");

        public override void UpdateAttributes(string controlPrefix, NameValueCollection postedFormValues, CustomQuestionProperties props)
        {
            
        }

        public override List<AvailableInput> GetAvailableInputs()
        {
            return new List<AvailableInput>
            {
                new AvailableInput { Id = _amendmentStatus, Name = "Amendment Status" },
                new AvailableInput { Id = _formName, Name = "Form Name" },
                new AvailableInput { Id = _amendmentNumber, Name = "Amendment Number" },
                new AvailableInput { Id = _formDescription, Name = "Form Description" }
            };
        }

        public override void WriteHtml(string controlPrefix, CustomQuestionProperties props, TextWriter writer)
        {
            // The base URL is read from the configuration key generateanddownload:baseurl, and the
            // configuration is resolved through the service locator on every render.
            IConfigurationRoot appConfig = ServiceLocator.Current.GetInstance<IConfigurationRoot>();
            var baseURL = appConfig["generateanddownload:baseurl"];
            var jsPath = baseURL + "/Produce/scripts/CommonExtension.js";

            // An input with no value gives an empty string, which EncodeJsString returns
            // unchanged.
            var formName = props.GetInputValue(_formName, string.Empty);
            var formDescription = props.GetInputValue(_formDescription, string.Empty);
            var status = props.GetInputValue(_amendmentStatus, string.Empty);
            var amendmentNumber = props.GetInputValue(_amendmentNumber, string.Empty);

            writer.Write("<script type='text/javascript' src='" + jsPath + "'></script>");
            // The arguments must keep this order: name, description, status, amendment number.
            // Each value sits inside a single-quoted JavaScript literal, which is why each one is
            // escaped first.
            writer.Write("<script type='text/javascript'>ShowHeaderWithProjectName('" + EncodeJsString(formName) + "','" + EncodeJsString(formDescription) + "','" + EncodeJsString(status) + "','"+ EncodeJsString(amendmentNumber)+"');</script>");
        }

        private static string EncodeJsString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            var sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c < 0x20 || c == '\'' || c == '"' || c == '\\' || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
                {
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}
