-- Stand-in of the NCMS (新农合) front database: the tables its sp_jk_* procedures fill, those procedures, a few sample rows.
CREATE TABLE jtda (ylzh VARCHAR(20), hzgx VARCHAR(10), xm VARCHAR(20), sdx VARCHAR(20), grbm VARCHAR(20) PRIMARY KEY,
  sfzh VARCHAR(18), xb VARCHAR(2), csrq DATE, bqbc DECIMAL(12,2), xcz VARCHAR(60));
CREATE TABLE zy_zyjl (zyh VARCHAR(20) PRIMARY KEY, sdx VARCHAR(20), grbh VARCHAR(20), rysj VARCHAR(10), cysj VARCHAR(10),
  zyts DECIMAL(4), ryks VARCHAR(20), ryksname VARCHAR(60), zdys VARCHAR(20), ryzt VARCHAR(10), ryzd VARCHAR(10),
  cyks VARCHAR(20), cyksname VARCHAR(60), cyzt VARCHAR(10), cyzd VARCHAR(10));
CREATE TABLE hzyl_bc_zyfymxb (zyh VARCHAR(20), detailid VARCHAR(20), sfrq VARCHAR(16), xmlx DECIMAL(1), xmyybm VARCHAR(20),
  xmzxbm VARCHAR(20), xmmc VARCHAR(60), xmgg VARCHAR(30), xmdj DECIMAL(12,2), xmdw VARCHAR(10), sl DECIMAL(12,2), je DECIMAL(12,2));
CREATE TABLE hzyl_bc_jsfy (zyh VARCHAR(20), jsid VARCHAR(20), fybm_yy VARCHAR(10), fybm_zx VARCHAR(10), fymc VARCHAR(60), je DECIMAL(12,2));

INSERT INTO jtda VALUES
 ('4101010001', '户主', '张三', '410101', '410101000101', '410101197001010011', '男', '1970-01-01', 0, '城关镇东街1号'),
 ('4101010001', '配偶', '李梅', '410101', '410101000102', '410101197203040022', '女', '1972-03-04', 120.5, '城关镇东街1号'),
 ('4101010002', '户主', '李四', '410101', '410101000201', '410101198005060033', '男', '1980-05-06', 0, '城关镇西街8号');
INSERT INTO zy_zyjl (zyh, sdx, grbh, rysj, cysj, zyts, ryks, ryksname, zdys, ryzt, ryzd, cyks, cyksname, cyzt, cyzd)
 VALUES ('Z001', '410101', '410101000101', '2026-12-01', '', 1, '01', '内科', '刘医生', '3', 'I10', '01', '内科', '1', '');

DELIMITER //
CREATE PROCEDURE sp_jk_get_jtda_ylzh(ylzh VARCHAR(20))
BEGIN
  SELECT j.hzgx, j.xm, j.sdx, j.grbm, j.sfzh, j.xb, j.csrq, j.bqbc, j.xcz FROM jtda j WHERE j.ylzh = ylzh ORDER BY j.grbm;
END//
CREATE PROCEDURE sp_jk_insert_zy_zyjl(type INT, sdx VARCHAR(20), grbh VARCHAR(20), zyh VARCHAR(20), rysj VARCHAR(10),
  cysj VARCHAR(10), zyts DECIMAL(4), ryks VARCHAR(20), ryksname VARCHAR(60), zdys VARCHAR(20), ryzt VARCHAR(10),
  ryzd VARCHAR(10), cyks VARCHAR(20), cyksname VARCHAR(60), cyzt VARCHAR(10), cyzd VARCHAR(10))
BEGIN
  IF type = 0 THEN
    INSERT IGNORE INTO zy_zyjl VALUES (zyh, sdx, grbh, rysj, cysj, zyts, ryks, ryksname, zdys, ryzt, ryzd, cyks, cyksname, cyzt, cyzd);
  ELSE
    UPDATE zy_zyjl z SET z.sdx = sdx, z.grbh = grbh, z.rysj = rysj, z.cysj = cysj, z.zyts = zyts, z.ryks = ryks,
      z.ryksname = ryksname, z.zdys = zdys, z.ryzt = ryzt, z.ryzd = ryzd, z.cyks = cyks, z.cyksname = cyksname,
      z.cyzt = cyzt, z.cyzd = cyzd WHERE z.zyh = zyh;
  END IF;
END//
CREATE PROCEDURE sp_jk_delete_zy_zyjl(zyh VARCHAR(20))
BEGIN
  DELETE z FROM zy_zyjl z WHERE z.zyh = zyh;
END//
CREATE PROCEDURE sp_jk_insert_zy_mxfy(zyh VARCHAR(20), detailid VARCHAR(20), sfrq VARCHAR(16), xmlx DECIMAL(1),
  xmyybm VARCHAR(20), xmzxbm VARCHAR(20), xmmc VARCHAR(60), xmgg VARCHAR(30), xmdj DECIMAL(12,2), xmdw VARCHAR(10),
  sl DECIMAL(12,2), je DECIMAL(12,2))
BEGIN
  INSERT INTO hzyl_bc_zyfymxb VALUES (zyh, detailid, sfrq, xmlx, xmyybm, xmzxbm, xmmc, xmgg, xmdj, xmdw, sl, je);
END//
CREATE PROCEDURE sp_jk_insert_zy_fpxx(zyh VARCHAR(20), jsid VARCHAR(20), fybm_yy VARCHAR(10), fybm_zx VARCHAR(10),
  fymc VARCHAR(60), je DECIMAL(12,2))
BEGIN
  INSERT INTO hzyl_bc_jsfy VALUES (zyh, jsid, fybm_yy, fybm_zx, fymc, je);
END//
DELIMITER ;
