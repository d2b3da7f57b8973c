/*
 * Holds a named feature's default state, render position and required flag; each method sets one
 * of these and returns the same instance, so calls chain, e.g. Enabled().Position(2).Required().
 */
namespace Bootstrap.Services {
    public class FeatureDefaultDescriptor
    {
        public string Name { get; set; }
        public bool IsEnabled { get; set; }
        public int RenderPosition { get; set; }
        public bool IsRequired { get; set; }

        public FeatureDefaultDescriptor Enabled()
        {
            IsEnabled = true;
            return this;
        }
        public FeatureDefaultDescriptor Disabled()
        {
            IsEnabled = false;
            return this;
        }
        public FeatureDefaultDescriptor Position(int position)
        {
            RenderPosition = position;
            return this;
        }
        /// <summary>
        /// Only ever sets the flag to true; no chained method clears it, only the property setter
        /// can.
        /// </summary>
        public FeatureDefaultDescriptor Required()
        {
            IsRequired = true;
            return this;
        }
    }
}
