using Newtonsoft.Json;

namespace Common.JsonSerializeClass
{
    public static class DeepCopy
    {
        /// <summary>
        /// Copies through JSON: only serializable state comes across, so the copy shares no
        /// objects and no event subscribers with the source.
        /// </summary>
        public static T Clone<T>(T source)
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source));
        }
    }
}
