/*
 * Five Web Forms controls, each derived from its standard counterpart, swap the text set in markup
 * for ResourceManager.GetCultureSpecificNames of that text during OnInit: Text for the label, link
 * button and button, ErrorMessage for the two validators. The lookup reads the resource file once
 * into a static dictionary and returns any key it lacks unchanged.
 */
using System;
using System.Web.UI.WebControls;
using FT.GenericBL;

// The site's controls: each shows the culture-specific text of the key that the markup gives it.
namespace FTWebControl
{
    public class FTWebLabel : Label
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Runs after base.OnInit, so Init handlers still see the key and not the looked-up
            // text.
            Text = ResourceManager.GetCultureSpecificNames(Text);
        }
    }

    public class FTWebLinkButton : LinkButton
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Text = ResourceManager.GetCultureSpecificNames(Text);
        }
    }

    public class FTWebButton : Button
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Text = ResourceManager.GetCultureSpecificNames(Text);
        }
    }

    public class FTWebRequiredFieldValidator : RequiredFieldValidator
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ErrorMessage = ResourceManager.GetCultureSpecificNames(ErrorMessage);
        }
    }

    public class FTWebRegularExpressionValidator : RegularExpressionValidator
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ErrorMessage = ResourceManager.GetCultureSpecificNames(ErrorMessage);
        }
    }
}
