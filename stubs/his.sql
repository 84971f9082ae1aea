-- Stand-in of the HIS database: inpatients, their fees, fee names, departments, GzYbmain, the window's view, sample rows.
CREATE TABLE Zy_Brxx (XX_ZYH VARCHAR(20) PRIMARY KEY, XX_XM VARCHAR(20), jzkh VARCHAR(20), xx_ylzh VARCHAR(20),
  XX_RYRQ DATETIME, XX_CYRQ DATETIME NULL, XX_ZYTS INT, XX_RYKB VARCHAR(60), XX_CYKB VARCHAR(60), XX_MZYS VARCHAR(20),
  XX_RYSQK VARCHAR(10), xx_ryzd VARCHAR(10), QZZD_DM VARCHAR(10));
CREATE TABLE Zy_Fymx (ID INT AUTO_INCREMENT PRIMARY KEY, XX_ZYH VARCHAR(20), ZY_ZXSJ DATETIME, XY_DS VARCHAR(10),
  XY_YM VARCHAR(60), XMBM VARCHAR(20), XY_GG VARCHAR(30), XY_SJ DECIMAL(12,2), XY_DW VARCHAR(10), XY_ZJL DECIMAL(12,2),
  XY_SE DECIMAL(12,2), XY_FYM VARCHAR(20));
CREATE TABLE Cf_DictFym (FYM VARCHAR(20) PRIMARY KEY, BM VARCHAR(10), CWLX VARCHAR(10));
CREATE TABLE Cf_DictKs (KSBM VARCHAR(20) PRIMARY KEY, KSMC VARCHAR(60));
CREATE TABLE GzYbmain (XX_ZYH VARCHAR(20) PRIMARY KEY, LX VARCHAR(2), PRM_AKC190 VARCHAR(10), PRM_AKA130 VARCHAR(20));
CREATE VIEW V_ZyYbmain AS SELECT b.*, g.PRM_AKC190 AS prm_akc190, g.PRM_AKA130 FROM Zy_Brxx b LEFT JOIN GzYbmain g ON g.XX_ZYH = b.XX_ZYH;

INSERT INTO Zy_Brxx VALUES
 ('Z001', '张三', '410101', '410101000101', '2026-12-01 08:30', '2026-12-08 10:00', 7, '内科', '内科', '刘医生', '一般', 'I10', 'I10'),
 ('Z002', '李四', '410101', '410101000201', '2026-12-09 14:00', NULL, 0, '外科', '', '王医生', '急', 'K35', ''),
 ('Z003', '王五', '410101', '', '2026-12-05 09:00', '2026-12-03 09:00', 0, '儿科', '儿科', '赵医生', '', 'J18', 'J18');
INSERT INTO Zy_Fymx (XX_ZYH, ZY_ZXSJ, XY_DS, XY_YM, XMBM, XY_GG, XY_SJ, XY_DW, XY_ZJL, XY_SE, XY_FYM) VALUES
 ('Z001', '2026-12-01 09:00', '药品', '硝苯地平片', 'YP001', '10mg*24', 12.50, '盒', 2, 25.00, '西药费'),
 ('Z001', '2026-12-02 09:00', '药品', '阿司匹林肠溶片', 'YP002', '100mg*30', 15.00, '盒', 1, 15.00, '西药费'),
 ('Z001', '2026-12-02 10:00', '诊疗', '心电图', 'ZL001', '', 30.00, '次', 1, 30.00, '检查费'),
 ('Z002', '2026-12-09 15:00', '诊疗', '一级护理', 'ZL002', '', 20.00, '日', 1, 20.00, '护理费'),
 ('Z003', '2026-12-05 10:00', '材料', '输液器', 'CL001', '', 5.00, '套', 1, 5.00, '材料费');
INSERT INTO Cf_DictFym VALUES ('西药费', '01', '11'), ('检查费', '02', '21');
INSERT INTO Cf_DictKs VALUES ('01', '内科'), ('02', '外科');
INSERT INTO GzYbmain VALUES ('Z001', 'z', '0', '农合');
