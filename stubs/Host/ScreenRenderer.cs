// Stands in for the phone: its screen, drawn as text, one line for each visible element.
namespace Brarenix.Mobile.BTReader.Host
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;
    using Xamarin.Forms;

    /// <summary>
    /// Draws a page as text: its title, its toolbar items, then each visible element in tree order.
    /// Each element that can be used gets a number, [1] first; <see cref="Targets"/> holds them in
    /// that order.
    /// </summary>
    public class ScreenRenderer
    {
        private const int WebTextLength = 300;

        private readonly StringBuilder text = new StringBuilder();
        private readonly List<object> targets = new List<object>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ScreenRenderer"/> class and draws the page;
        /// a null page is the app in the background.
        /// </summary>
        public ScreenRenderer(Page page)
        {
            if (page == null)
            {
                this.Line("(the app is in the background)");
                return;
            }

            this.Line($"== {page.Title} ==");
            foreach (var item in page.ToolbarItems)
            {
                this.Usable(item, $"toolbar: {item.Text}", item.IsEnabled);
            }

            if (page is ContentPage contentPage)
            {
                this.Render(contentPage.Content);
            }
        }

        /// <summary>
        /// Gets the drawn screen, a line per element.
        /// </summary>
        public string Text => this.text.ToString();

        /// <summary>
        /// Gets the usable elements, in the order of their numbers: buttons, toolbar items,
        /// <see cref="ListRow"/>s, entries, switches, pickers and labels with a tap gesture.
        /// </summary>
        public IReadOnlyList<object> Targets => this.targets;

        private void Render(Element element)
        {
            if (element == null || (element is VisualElement visual && !visual.IsVisible))
            {
                return;
            }

            switch (element)
            {
                // Images draw nothing here, while a phone's screen shows them; only inside list
                // rows does a file image's name appear, through CollectTexts.
                case Image _:
                    return;
                case Label label:
                    this.RenderLabel(label);
                    return;
                case Button button:
                    this.Usable(button, $"button: {button.Text}", button.IsEnabled);
                    return;
                case Entry entry:
                    this.Usable(entry, $"entry: {EntryText(entry)}", entry.IsEnabled);
                    return;
                case Switch toggle:
                    this.Usable(toggle, $"switch: {(toggle.IsToggled ? "on" : "off")}", toggle.IsEnabled);
                    return;
                case Picker picker:
                    this.Usable(picker, $"picker: {PickerText(picker)}", picker.IsEnabled);
                    return;
                case ProgressBar progressBar:
                    this.Line($"progress: {progressBar.Progress.ToString("P0", CultureInfo.InvariantCulture)}");
                    return;
                case WebView webView:
                    this.Line($"web: {WebText(webView.Source)}");
                    return;
                case ListView listView:
                    this.RenderList(listView);
                    return;
                case TableView tableView:
                    this.RenderTable(tableView);
                    return;
                default:
                    foreach (var child in ((IElementController)element).LogicalChildren)
                    {
                        this.Render(child);
                    }

                    return;
            }
        }

        private void RenderLabel(Label label)
        {
            var labelText = label.FormattedText?.ToString() ?? label.Text;
            if (string.IsNullOrEmpty(labelText))
            {
                return;
            }

            if (label.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
            {
                this.Usable(label, $"label: {labelText}", label.IsEnabled);
            }
            else
            {
                this.Line(labelText);
            }
        }

        private void RenderList(ListView listView)
        {
            this.Render(listView.HeaderElement);
            var index = 0;
            // Every item becomes a row at once, with no scrolling, whereas a phone's list shows
            // only the rows that fit on screen.
            foreach (var item in listView.ItemsSource ?? Enumerable.Empty<object>())
            {
                var cell = listView.ItemTemplate == null
                    ? new TextCell { Text = item?.ToString() }
                    : (Cell)listView.ItemTemplate.CreateContent();
                cell.BindingContext = item;
                this.Usable(new ListRow(listView, index, cell), $"row: {CellText(cell)}", listView.IsEnabled);
                index++;
            }

            this.Render(listView.FooterElement);
        }

        private void RenderTable(TableView tableView)
        {
            foreach (var section in tableView.Root)
            {
                if (!string.IsNullOrEmpty(section.Title))
                {
                    this.Line($"-- {section.Title} --");
                }

                foreach (var cell in section)
                {
                    // Only ViewCell and TextCell, with its subclasses such as ImageCell, are
                    // drawn, and a TextCell's Detail is dropped; a SwitchCell or EntryCell, which
                    // a real TableView shows, is left out.
                    switch (cell)
                    {
                        case ViewCell viewCell:
                            this.Render(viewCell.View);
                            break;
                        case TextCell textCell:
                            this.Line(textCell.Text);
                            break;
                    }
                }
            }
        }

        private void Usable(object target, string description, bool isEnabled)
        {
            this.targets.Add(target);
            this.Line($"[{this.targets.Count}] {description}{(isEnabled ? string.Empty : " (disabled)")}");
        }

        private void Line(string line)
        {
            this.text.Append(line).Append('\n');
        }

        private static string EntryText(Entry entry)
        {
            if (string.IsNullOrEmpty(entry.Text))
            {
                return string.IsNullOrEmpty(entry.Placeholder) ? string.Empty : $"({entry.Placeholder})";
            }

            return entry.IsPassword ? new string('*', entry.Text.Length) : entry.Text;
        }

        private static string PickerText(Picker picker)
        {
            var title = string.IsNullOrEmpty(picker.Title) ? string.Empty : $"{picker.Title} ";
            var selected = picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count
                ? picker.Items[picker.SelectedIndex]
                : "(none)";
            var choices = string.Join(" | ", picker.Items.Select((choice, i) => $"{i} {choice}"));
            return $"{title}= {selected} ({choices})";
        }

        private static string CellText(Cell cell)
        {
            switch (cell)
            {
                case TextCell textCell:
                    return string.IsNullOrEmpty(textCell.Detail) ? textCell.Text : $"{textCell.Text} | {textCell.Detail}";
                case ViewCell viewCell:
                    var parts = new List<string>();
                    CollectTexts(viewCell.View, parts);
                    return string.Join(" | ", parts);
                default:
                    return cell.BindingContext?.ToString();
            }
        }

        private static void CollectTexts(Element element, List<string> parts)
        {
            if (element == null || (element is VisualElement visual && !visual.IsVisible))
            {
                return;
            }

            switch (element)
            {
                case Label label when !string.IsNullOrEmpty(label.Text):
                    parts.Add(label.Text);
                    return;
                case Image image when image.Source is FileImageSource file:
                    parts.Add($"({file.File})");
                    return;
                default:
                    foreach (var child in ((IElementController)element).LogicalChildren)
                    {
                        CollectTexts(child, parts);
                    }

                    return;
            }
        }

        private static string WebText(WebViewSource source)
        {
            switch (source)
            {
                case HtmlWebViewSource html when html.Html != null:
                    var body = Regex.Match(html.Html, "<body[^>]*>(.*)</body>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                    var markup = body.Success ? body.Groups[1].Value : html.Html;
                    var plain = WebUtility.HtmlDecode(Regex.Replace(markup, "<[^>]*>", " "));
                    plain = Regex.Replace(plain, @"\s+", " ").Trim();
                    // A web view is shown as at most 300 characters of its body text, with tags
                    // stripped and whitespace collapsed, whereas a phone renders the whole page.
                    return plain.Length > WebTextLength ? plain.Substring(0, WebTextLength) + "..." : plain;
                case UrlWebViewSource url:
                    return url.Url;
                default:
                    return string.Empty;
            }
        }
    }
}
