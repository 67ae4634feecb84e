using System;
using System.Collections.ObjectModel;

namespace ElnoVan.Data
{
    /// <summary>
    /// One configuration template of the agent: its list fields, and the items and warnings
    /// ConfigDataAnalyzer.ConfigAnalyzeTemplate reads from its XML (RetrieveItems says they are
    /// loaded).
    /// </summary>
    public class ConfigTemplateData
    {
        /// <summary>
        /// The preset kind of a template (its ZSP items). None is a user template.
        /// </summary>
        public enum PresetType
        {
            None = 0,
            nonPreset = None,
            PresetNetwork = 1,
            PresetAll = 2,
        }

        /// <summary>
        /// One submitted item of the template as the detail grid shows it.
        /// </summary>
        public class TemplateItem
        {
            public string Name { get; set; }
            public string Minimum { get; set; }
            public string Maximum { get; set; }
            public string StringId { get; set; }
            public string Value { get; set; }
        }

        public string TemplateId { get; set; }
        public string TemplateName { get; set; }
        public DateTime LastUpdate { get; set; }
        public PresetType Preset { get; set; }
        public bool RetrieveItems { get; set; }

        public ObservableCollection<TemplateItem> Items { get; } = new ObservableCollection<TemplateItem>();

        /// <summary>
        /// Bits of the items that need the user's agreement (2: ERS agent, 4: automatic firmware
        /// update), as ConfigApplyWindowViewModel reads them.
        /// </summary>
        public uint WarningItems { get; private set; }

        /// <summary>
        /// The tree paths of the items that give every device the same name or a fixed address,
        /// one a line: shown before applying to more than one device.
        /// </summary>
        public string WaringMessage { get; private set; }

        /// <summary>
        /// The tree paths of the licence items the apply resets, one a line.
        /// </summary>
        public string WarningResetMessage { get; private set; }

        public string LastColumn
        {
            get { return string.Empty; }
        }

        public void AddItem(string name, string minimum, string maximum, string stringId, string value)
        {
            Items.Add(new TemplateItem { Name = name, Minimum = minimum, Maximum = maximum, StringId = stringId, Value = value });
        }

        /// <summary>
        /// Replaces the value of the items shown under the given text (the preset's model name).
        /// </summary>
        public void ReplaceItemValue(string stringId, string value)
        {
            foreach (TemplateItem item in Items)
            {
                if (item.StringId == stringId)
                {
                    item.Value = value;
                }
            }
        }

        public void SetWarningInfo(uint warning)
        {
            WarningItems |= warning;
        }

        public void SetWaningMessage(string message)
        {
            WaringMessage = AddLine(WaringMessage, message);
        }

        public void SetWarningResetMessage(string message)
        {
            WarningResetMessage = AddLine(WarningResetMessage, message);
        }

        /// <summary>
        /// Forgets the analysed items and warnings, before the template is read again.
        /// </summary>
        public void ClearItems()
        {
            Items.Clear();
            WarningItems = 0u;
            WaringMessage = null;
            WarningResetMessage = null;
            RetrieveItems = false;
        }

        private static string AddLine(string text, string line)
        {
            return string.IsNullOrEmpty(text) ? line : text + Environment.NewLine + line;
        }
    }
}
