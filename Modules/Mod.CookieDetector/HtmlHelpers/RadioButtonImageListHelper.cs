/*
 * Renders a radio button list inside one div, with each radio button followed by a link that wraps
 * an image.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Linq.Expressions;
using System.Web.WebPages;
 
namespace Mod.CookieDetector.HtmlHelpers
{
    public static class RadioButtonImageListHelper
    {
        public static MvcHtmlString RadioButtonImageList<TModel, TProperty>(this HtmlHelper<TModel> helper, Expression<Func<TModel, TProperty>> expression, IEnumerable<SelectListItem> items, string width, string height)
        {
            var data = ModelMetadata.FromLambdaExpression(expression, helper.ViewData);
            var div = new TagBuilder("div");
            foreach (var item in items)
            {
                // Ids take the form Property_Value: for property Theme and value a.png, the id is
                // Theme_a.png, so ids stay distinct as long as the values differ.
                var htmlFieldName = string.Format("{0}_{1}", data.PropertyName, item.Value);
                var a = new TagBuilder("a");
                // The item's Text becomes the link's class, and its Value serves as href, image
                // source and radio value.
                a.MergeAttribute("class", item.Text);
                a.MergeAttribute("href", item.Value);
                var img = new TagBuilder("img");
                img.MergeAttribute("src", item.Value);
                img.MergeAttribute("width", width);
                img.MergeAttribute("height", height);
                // RadioButtonFor checks the button whose value equals the model's current property
                // value.
                var html = helper.RadioButtonFor(expression, item.Value, new { id = htmlFieldName }).ToHtmlString();
                div.InnerHtml += html;
                // Concatenation calls TagBuilder.ToString, which renders img in normal mode as an
                // opening and closing tag pair.
                a.InnerHtml = a.InnerHtml + img;
                div.InnerHtml = div.InnerHtml + a;
            }
            return MvcHtmlString.Create(div.ToString());
        }
    }
}
