/*
 * Returns a list of FieldCropModel for a given FieldInfo.
 */
using System.Collections.Generic;

namespace Brirerix.model.proxy.plant
{
    public interface IFieldCropsModelProvider
    {
        List<FieldCropModel> GetCropModels(FieldInfo fieldInfo);
    }
}
