/// <summary>
/// Callback type that receives one YandexAppMetricaConfig argument and returns nothing.
/// </summary>
public delegate void ConfigUpdateHandler(YandexAppMetricaConfig config);
