/*
 * Adds an Appearance group to the admin menu at position "15". The group's own link and its five
 * child entries each point to an Admin controller action in the Bootstrap area, and each requires
 * the SiteOwner permission. Labels are translated through T, so the localizer must be assigned
 * before GetNavigation runs.
 */
using System;
using Orchard.Localization;
using Orchard.Security;
using Orchard.UI.Navigation;

namespace Bootstrap
{
    public class AdminMenu : INavigationProvider
    {
        private Localizer localizer;

        public string MenuName
        {
            get { return "admin"; }
        }

        public Localizer T {
            get
            {
                return this.localizer;
            }
            set
            {
                this.localizer = value;
            }
        }

        /// <summary>
        /// The nested Add calls hang off the group's builder, so the five entries become its
        /// children. The group's own link targets the same Settings action as its first child.
        /// </summary>
        public void GetNavigation(NavigationBuilder builder)
        {
            builder.Add(T("Appearance"), "15", menu =>
                menu.Action("Settings", "Admin", new { area = "Bootstrap" })
                    .Permission(StandardPermissions.SiteOwner)
                        .Add(T("Settings"), s => s.Action("Settings", "Admin", new { area = "Bootstrap" })
                            .Permission(StandardPermissions.SiteOwner))
                        .Add(T("Features"), f => f.Action("Features", "Admin", new { area = "Bootstrap" })
                            .Permission(StandardPermissions.SiteOwner))
                        .Add(T("Variables"), v => v.Action("Variables", "Admin", new { area = "Bootstrap" })
                            .Permission(StandardPermissions.SiteOwner))
                        .Add(T("Import"), v => v.Action("Import", "Admin", new { area = "Bootstrap" })
                            .Permission(StandardPermissions.SiteOwner))
                        .Add(T("Export"), v => v.Action("Export", "Admin", new { area = "Bootstrap" })
                            .Permission(StandardPermissions.SiteOwner))
            );
        }
    }
}
