// Stand-in for the forms host's SDK, which is not to be had here: only what PageHeader uses.
using Intelledox.QAWizard;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;

namespace Intelledox.Extension.CustomQuestion
{
    public abstract class CustomQuestionExtension
    {
        public abstract ExtensionIdentity ExtensionIdentity { get; protected set; }

        public abstract byte[] Icon16x16Png { get; }

        public abstract byte[] Icon48x48Png { get; }

        public abstract void UpdateAttributes(string controlPrefix, NameValueCollection postedFormValues, CustomQuestionProperties props);

        public abstract List<AvailableInput> GetAvailableInputs();

        public abstract void WriteHtml(string controlPrefix, CustomQuestionProperties props, TextWriter writer);
    }

    public class ExtensionIdentity
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }

    public class AvailableInput
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}

namespace Intelledox.QAWizard
{
    public class CustomQuestionProperties
    {
        private readonly Dictionary<Guid, string> _inputValues = new Dictionary<Guid, string>();

        public void SetInputValue(Guid inputId, string value)
        {
            _inputValues[inputId] = value;
        }

        public string GetInputValue(Guid inputId, string defaultValue)
        {
            return _inputValues.TryGetValue(inputId, out var value) ? value : defaultValue;
        }
    }
}
