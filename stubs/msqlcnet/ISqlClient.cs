namespace MSQL { }
