namespace NESTINGTOOL.Services;
