using Glib.utils;
using System.Collections.Generic;

namespace Brirerix.gui.utils
{
    /// <summary>
    /// Maps bundle names to device-specific variant names.
    /// </summary>
    public static class BundleVariants
    {
        /// <summary>
        /// Only bundles present as keys here get a variant; the stored value just has to be
        /// non-null.
        /// </summary>
        public static Dictionary<string, string> BundleVariantsMap = new Dictionary<string, string>();
        /// <summary>
        /// Делает так, чтобы загружался бандл для устройства пользователя.
        /// </summary>
        /// <param name="bundle">Имя бандла.</param>
        /// <returns>Модифицированное имя подходящего бандла.</returns>
        public static string GetBundleNameWithVariant(string bundle)
        {
            if (string.IsNullOrEmpty(bundle)) { return bundle; }

            // Пропускаем бандлы, которые не должны быть "варьируемыми".
            var gatevariant = BundleVariantsMap.Get(bundle);
            if (gatevariant == null) { return bundle; }

            // Добавляем вариант устройства к запрашиваемому бандлу.
            return string.Format("{0}.{1}", bundle, Settings.Variant);
        }
    }
}
