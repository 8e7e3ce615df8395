/*
 * Displays one question and its answer; both properties pass straight through to the text of two
 * text blocks from the XAML, so the control keeps no separate copy of either string.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZaldeNo.SimpleFootball.WP7
{
	public partial class FaqItemControl : UserControl
	{
		public string Question
		{
			get { return _questionTextBlock.Text; }
			set { _questionTextBlock.Text = value; }
		}

		public string Answer
		{
			get { return _answerTextBlock.Text; }
			set { _answerTextBlock.Text = value; }
		}

		public FaqItemControl()
		{
			// Required to initialize variables
			InitializeComponent();
		}
	}
}
