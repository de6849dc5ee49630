namespace SytaNor.Sms.PlanSms
{
  /// <summary>
  /// Enum pro plánované sms
  /// </summary>
  internal enum FiltrNaplanovaneObdobi
  {
    /// <summary>
    /// Filtr - dnes
    /// </summary>
    Dnes,
    /// <summary>
    /// Filtr - intervalZacatekPlatnosti
    /// </summary>
    IntervalZacatekPlatnosti,
    /// <summary>
    /// Filtr - intervalKonecPlatnosti
    /// </summary>
    IntervalKonecPlatnosti,
    /// <summary>
    /// Filtr - platnost začala dnes nebo dříve (fronta k odeslání)
    /// </summary>
    BeforeAndActual
  }
}
